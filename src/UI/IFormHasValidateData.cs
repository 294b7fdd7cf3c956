namespace MelteRio.UI
{
	/// <summary>
	/// A form whose data is checked before saving; false stops the save.
	/// </summary>
	public interface IFormHasValidateData
	{
		bool ValidateData();
	}
}
