internal delegate void StatusChangedHandler(FolderTarget status, string deviceIdText);
