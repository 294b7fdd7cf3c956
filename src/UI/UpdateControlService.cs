using System;
using System.Windows.Forms;

namespace MelteRio.UI
{
	/// <summary>
	/// Suspends the control's layout for the life of the scope, so the changes made inside it are
	/// laid out at once on Dispose.
	/// </summary>
	public class UpdateControlService : IDisposable
	{
		private readonly Control control;

		public UpdateControlService(Control control)
		{
			this.control = control;
			this.control?.SuspendLayout();
		}

		public void Dispose()
		{
			this.control?.ResumeLayout(true);
		}
	}
}
