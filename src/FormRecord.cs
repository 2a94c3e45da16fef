/// <summary>
/// A job that RunJob runs on a worker thread.
/// </summary>
internal delegate void FormRecord();
