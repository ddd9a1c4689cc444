/*
 * One detected deployment: display fields, selection and registration flags, and the artifacts to
 * remove. A new one defaults to all users, unknown version and an empty tag, and is neither
 * registered nor selected.
 */
using System.Collections.Generic;
using ALMUninstaller.Artifacts;

namespace ALMUninstaller.Detection
{
    public class Installation
    {
        public const string UNKNOWN_VERSION = "Unknown Version";
        public const string ALL_USERS = "All users";

        public Installation(string fullName, string type)
        {
            Artifacts = new ArtifactsContainer();
            Version = UNKNOWN_VERSION;
            FullName = fullName;
            Tag = string.Empty;
            Type = type;
            Users = ALL_USERS;
        }

        /// <summary>
        /// The container is created once in the constructor and never replaced; callers only add to
        /// it.
        /// </summary>
        public IArtifactsContainer Artifacts { get; private set; }
        public string Version { get; set; }
        public string FullName { get; set; }
        public string Tag { get; set; }
        public string Type { get; set; }
        public string Users { get; set; }
        public bool IsRegistered { get; set; }
        public bool Selected { get; set; }

        public string RegisteredString
        {
            get { return IsRegistered ? "Yes" : "No"; }
        }

        public override string ToString()
        {
            List<string> folders = new List<string>();
            foreach (IInstallArtifact artifact in Artifacts)
            {
                if (artifact is FolderArtifact)
                {
                    folders.Add(((FolderArtifact)artifact).Folder);
                }
            }
            // Only folder artifacts appear in the text, joined by "; ", e.g. "<name>, tag: srv_a,
            // type: ALM Client, scope: All users, registered: No, folders: <path>".
            return string.Format("{0}, tag: {1}, type: {2}, scope: {3}, registered: {4}, folders: {5}",
                FullName, Tag, Type, Users, RegisteredString, string.Join("; ", folders.ToArray()));
        }
    }
}
