namespace MelteRio.UI
{
	/// <summary>
	/// Describes one document type for the open and save dialogs of FileManager.
	/// </summary>
	public interface IDocumentInfo
	{
		string Filter { get; }
		string Ext { get; }
		string LowerDocText { get; }
		bool MultiOpen { get; }
	}
}
