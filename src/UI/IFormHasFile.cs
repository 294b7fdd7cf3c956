namespace MelteRio.UI
{
	/// <summary>
	/// A form that edits a document. TrySaveFile writes it to the given path and tells whether it
	/// succeeded.
	/// </summary>
	public interface IFormHasFile
	{
		FileCategory FileCategory { get; }
		string FileName { get; }
		bool IsFileSaved { get; }

		bool TrySaveFile(string fileName);
	}
}
