using System;
using System.Windows.Forms;

namespace MelteRio.UI
{
	/// <summary>
	/// The library's message boxes: errors go to SimpleMessageForm, questions to MessageBox.
	/// </summary>
	public static class MessageService
	{
		/// <summary>
		/// Shows the exception modally; fullText shows ToString() with the stack trace instead of
		/// the message alone.
		/// </summary>
		public static void Error(Exception ex, bool fullText)
		{
			using (var form = new SimpleMessageForm(fullText ? ex.ToString() : ex.Message, MessageBoxIcon.Error))
			{
				form.ShowDialog();
			}
		}

		public static DialogResult Question(string question)
		{
			return MessageBox.Show(question, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
	}
}
