/// <summary>
/// Work handed to the UI thread through Control.Invoke.
/// </summary>
internal delegate void UiAction();
