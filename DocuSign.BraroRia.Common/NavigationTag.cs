/*
 * Holds the navigation context of one workspace entry: its workspace kind, key and directory, and
 * flags for folders, editing and copy or move. All of these are public fields set by the
 * constructor and still writable afterwards.
 */
using System;

namespace DocuSign.BraroRia.Common
{
    public class NavigationTag
    {
        public enum WorkspaceType
        {
            None,
            Envelope,
            Template,
            CustomTab,
            Contact,
            Console,
            DeletedItems
        };

        public WorkspaceType workspace;
        public string key;
        public bool allowFolders;
        public string directory;
        public bool allowEdit;
        public bool allowCopyOrMove;

        public NavigationTag(WorkspaceType workspaceType, string key, bool allowFolders, string directory, bool allowEdit, bool allowCopyOrMove)
        {
            this.workspace = workspaceType;
            this.key = key;
            this.allowFolders = allowFolders;
            this.directory = directory;
            this.allowEdit = allowEdit;
            this.allowCopyOrMove = allowCopyOrMove;
        }

    }
}
