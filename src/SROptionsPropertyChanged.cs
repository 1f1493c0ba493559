/// <summary>
///     Handler called when an option property changes.
/// </summary>
public delegate void SROptionsPropertyChanged(object sender, string propertyName);
