namespace MelteRio.UI
{
	/// <summary>
	/// Where the form's document lives. Open, DataBase and InnerFile are saved straight to
	/// FileName; New, a document never saved, goes through Save As.
	/// </summary>
	public enum FileCategory
	{
		New,
		Open,
		DataBase,
		InnerFile
	}
}
