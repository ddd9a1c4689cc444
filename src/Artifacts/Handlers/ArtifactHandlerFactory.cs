/*
 * Maps each artifact class to one handler instance created once; lookup uses the exact runtime
 * type, so a subclass or an unmapped type such as TypeLibRegistryArtifact gets null.
 */
using System;
using System.Collections.Generic;

namespace ALMUninstaller.Artifacts.Handlers
{
    public static class ArtifactHandlerFactory
    {
        private static readonly Dictionary<Type, IArtifactHandler> m_handlers = new Dictionary<Type, IArtifactHandler>
        {
            {typeof(FolderArtifact), new FolderArtifactHandler()},
            {typeof(LoaderArtifact), new LoaderArtifactHandler()}
        };

        public static IArtifactHandler GetHandler(Type artifactType)
        {
            IArtifactHandler handler;
            return m_handlers.TryGetValue(artifactType, out handler) ? handler : null;
        }
    }
}
