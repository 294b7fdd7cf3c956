using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using MelteRio.Market;
using MelteRio.UI;

namespace MelteRio.Tests
{
    internal static class Catalog
    {
        public const string Owner = "StatUs";

        /// <summary>
        /// A paid app, the owner at 2.0.0.0 with history on both sides of 1.0.0.0, and a free app
        /// with an icon and a site.
        /// </summary>
        public static List<MelteRioApplication> Apps(string ownerVersion = "2.0.0.0") {
            // The owner is listed second and its history is out of order (1.5, 0.9, 2.0). The form
            // tests expect the owner row first and its history sorted, with only the entries above
            // the installed version shown.
            return new List<MelteRioApplication> {
                new MelteRioApplication { Name = "Chert", Info = "Чертежи", Link = "https://downloads.example/Chert.zip", Version = "3.1.0.0", Payment = Payment.Paid },
                new MelteRioApplication {
                    Name = Owner, Info = "Расчёт фасадов", Link = "https://downloads.example/StatUs.zip", Version = ownerVersion, Payment = Payment.Paid,
                    History = new[] {
                        new MelteRioApplicationHistory { Version = "1.5.0.0", Info = new[] { "Экспорт в PDF" } },
                        new MelteRioApplicationHistory { Version = "0.9.0.0", Info = new[] { "Первая версия" } },
                        new MelteRioApplicationHistory { Version = "2.0.0.0", Info = new[] { "Новый расчёт", "Быстрее" } },
                    }
                },
                new MelteRioApplication { Name = "Raskroy", Info = "Раскрой", Link = "https://downloads.example/Raskroy.zip", Site = "https://downloads.example/raskroy", Version = "1.0.0.0", Payment = Payment.Free, Icon = new Bitmap(48, 40).ToBase64(ImageFormat.Png) },
            };
        }
    }
}
