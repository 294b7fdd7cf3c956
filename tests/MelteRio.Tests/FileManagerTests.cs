/*
 * Tests FileManager's save paths with an in-memory DocumentForm. The form records each path it is
 * asked to save to and returns SaveSucceeds, and ValidateData returns IsValid. The cases cover
 * closing a saved form, saving straight to FileName, validation and null forms.
 */
using System;
using System.Collections.Generic;
using MelteRio.UI;
using Xunit;

namespace MelteRio.Tests
{
    public class FileManagerTests
    {
        /// <summary>
        /// Gives FileManager the document description it is built with; the values themselves are
        /// not checked by these tests.
        /// </summary>
        private class Document : IDocumentInfo
        {
            public string Filter => "Documents (*.doc)|*.doc";
            public string Ext => "doc";
            public string LowerDocText => "документ";
            public bool MultiOpen => false;
        }

        private class DocumentForm : IFormHasFile, IFormHasValidateData
        {
            public FileCategory FileCategory { get; set; }
            public string FileName { get; set; }
            public bool IsFileSaved { get; set; }
            public bool IsValid { get; set; } = true;
            public bool SaveSucceeds { get; set; } = true;
            public List<string> SavedTo { get; } = new List<string>();

            public bool TrySaveFile(string fileName) {
                // The path is recorded before the result is returned, so a failed save still shows
                // up in SavedTo.
                this.SavedTo.Add(fileName);
                return this.SaveSucceeds;
            }

            public bool ValidateData() => this.IsValid;
        }

        private readonly FileManager manager = new FileManager(new Document());

        [Fact]
        public void ASavedFormMayCloseWithoutAQuestion() {
            var form = new DocumentForm { FileCategory = FileCategory.New, FileName = "Новый документ", IsFileSaved = true };

            // A form whose file is saved may close without a question, and TrySaveFile is never
            // called.
            Assert.True(this.manager.TrySaveFileOnClosing(form));
            Assert.Empty(form.SavedTo);
        }

        [Theory]
        [InlineData(FileCategory.Open)]
        [InlineData(FileCategory.DataBase)]
        [InlineData(FileCategory.InnerFile)]
        public void KnownPlacesAreSavedStraightToFileName(FileCategory category) {
            var form = new DocumentForm { FileCategory = category, FileName = "/tmp/report.doc" };

            Assert.True(this.manager.TrySaveFile(form));
            form.SaveSucceeds = false;
            Assert.False(this.manager.TrySaveFile(form));

            // For Open, DataBase and InnerFile, the save goes straight to FileName and FileManager
            // returns whatever TrySaveFile returns: true the first time, false the second, with
            // the same path both times.
            Assert.Equal(new[] { "/tmp/report.doc", "/tmp/report.doc" }, form.SavedTo);
        }

        [Fact]
        public void FailingValidationStopsTheSave() {
            var form = new DocumentForm { FileCategory = FileCategory.New, FileName = "Новый документ", IsValid = false };

            Assert.False(this.manager.TrySaveFile(form));
            Assert.False(this.manager.TrySaveAsFile(form));
            // Validation runs first on both the save and the save-as paths. When it fails, both
            // return false and nothing is written.
            Assert.Empty(form.SavedTo);
        }

        [Fact]
        public void NoFormThrows() {
            Assert.Throws<ArgumentNullException>(() => this.manager.TrySaveFile(null));
            Assert.Throws<ArgumentNullException>(() => this.manager.TrySaveAsFile(null));
            // The type argument is needed because a bare null gives the generic method nothing to
            // infer from.
            Assert.Throws<ArgumentNullException>(() => this.manager.TrySaveFileOnClosing<DocumentForm>(null));
        }
    }
}
