using System;
using System.Windows.Forms;
using System.IO;

namespace MelteRio.UI
{
	/// <summary>
	/// Wraps the open and save dialogs for one document type, using the filter, extension and
	/// wording from DocumentInfo.
	/// </summary>
	public class FileManager
	{
		public FileManager(IDocumentInfo documentInfo)
		{
			DocumentInfo = documentInfo;
		}

		public IDocumentInfo DocumentInfo { get; }

		/// <summary>
		/// Открыть существующий файл путем вывода в диалоговое окно
		/// </summary>
		/// <returns>
		/// Результат выбора в диалоговом окне пути для файла
		/// </returns>
		public string[] GetOpeningFilePathsByDialog()
		{
			using (var dlg = new OpenFileDialog())
			{
				dlg.Filter = DocumentInfo.Filter;
				dlg.DefaultExt = DocumentInfo.Ext;
				dlg.AddExtension = true;
				dlg.Title = "Открыть " + DocumentInfo.LowerDocText;
				dlg.Multiselect = DocumentInfo.MultiOpen;
				dlg.CheckPathExists = true;
				dlg.CheckFileExists = true;
				// Проверяем, что файл успешно выбран
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					return dlg.FileNames;
				}
			}

			// Cancelling the dialog returns null, not an empty array, so callers must check for
			// null.
			return null;
		}

		/// <summary>
		/// Проверить на изменения формы, открытие формы из файла и сохранение в файл при закрытии
		/// </summary>
		/// <typeparam name="TForm">Тип формы</typeparam>
		/// <param name="form">Форма</param>
		/// <returns>Разрешение на закрытие</returns>
		public bool TrySaveFileOnClosing<TForm>(TForm form) where TForm : IFormHasFile
		{
			if (form == null)
			{
				throw new ArgumentNullException(nameof(form));
			}

			// Особый случай для открытия файла. Если файл был удален или перемещен и попытались закрыть, то спрашиваем о его восстановлении. Также учитываем, что может быть боязнь за изменения, поэтому вправе сразу закрыть.
			if (form.FileCategory == FileCategory.Open && !File.Exists(form.FileName))
			{
				switch (MessageService.Question($"Не удалось найти файл \"{form.FileName}\"\n" +
					$"Возможно он был переименован, перенесён или удалён\n" +
					$"Восстановить файл?"))
				{
					case DialogResult.Yes:
						// Recreates the file's folder in case it was removed too. This does
						// nothing if the folder already exists.
						Directory.CreateDirectory(Path.GetDirectoryName(form.FileName));
						return TrySaveFile(form);
					case DialogResult.No:
						return true;
					// Cancel or closing the prompt returns false, which keeps the form open.
					default:
						return false;
				}
			}

			// Сначала как обычно. Если не изменено, то проверять нечего
			if (form.IsFileSaved)
			{
				return true;
			}

			// True means the form may close. It is false only when the user cancels or saving
			// fails.
			switch (MessageService.Question(form.FileCategory == FileCategory.DataBase
				? "Сохранить изменения в базе данных"
				: form.FileCategory == FileCategory.InnerFile
					? "Save Changes"
					: $"Сохранить изменения в файле \"{form.FileName}\"?"))
			{
				case DialogResult.Yes:
					return TrySaveFile(form);
				case DialogResult.No:
					return true;
				default:
					return false;
			}
		}

		public bool TrySaveFile(IFormHasFile form)
		{
			if (form == null)
			{
				throw new ArgumentNullException(nameof(form));
			}

			// Дополнительная проверка на ошибки
			if (form is IFormHasValidateData data && !data.ValidateData())
			{
				return false;
			}

			// These categories save straight to their current FileName. Every other category goes
			// through the Save As dialog.
			if (form.FileCategory == FileCategory.Open || form.FileCategory == FileCategory.DataBase || form.FileCategory == FileCategory.InnerFile)
			{
				return form.TrySaveFile(form.FileName);
			}
			else
			{
				return TrySaveAsFile(form);
			}
		}

		public bool TrySaveAsFile(IFormHasFile form)
		{
			if (form == null)
			{
				throw new ArgumentNullException(nameof(form));
			}

			// Дополнительная проверка на ошибки
			if (form is IFormHasValidateData data && !data.ValidateData())
			{
				return false;
			}

			using (var dlg = new SaveFileDialog())
			{
				dlg.Filter = DocumentInfo.Filter;
				dlg.DefaultExt = DocumentInfo.Ext;
				dlg.AddExtension = true;
				dlg.Title = "Сохранить " + DocumentInfo.LowerDocText + " как";
				dlg.OverwritePrompt = true;
				dlg.CheckPathExists = true;
				// Opens in the current file's folder. The name is given without extension because
				// AddExtension appends DefaultExt.
				if (form.FileCategory == FileCategory.Open || form.FileCategory == FileCategory.DataBase)
				{
					dlg.InitialDirectory = Path.GetDirectoryName(form.FileName);
					dlg.FileName = Path.GetFileNameWithoutExtension(form.FileName);
				}
				else
				{
					dlg.FileName = form.FileName;
				}

				// Проверяем, что файл успешно выбран
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// После выбора и проверки сам файл сохраняем, задав для нее путь и имя
					return form.TrySaveFile(dlg.FileName);
				}
			}

			// Cancelling the dialog counts as "not saved".
			return false;
		}
	}
}
