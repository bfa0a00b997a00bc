/*
 * Fills the "Вариант для импорта" sheet of a copy of an Excel template with a BOP item list. Every
 * input is checked before the callback runs, and an existing output file is refused. From row 18
 * the callback writes one chapter per group, holding a total row followed by numbered detail rows.
 * One final anti-corrosion chapter holds the total paint area followed by the mass for each
 * coating.
 */
namespace Allano;

internal static class BopExporter
{
   public static void Export(string templatePath, string destination, System.Collections.Generic.IReadOnlyCollection<BopItem> items, BopOptions options, bool weightsInTonnes)
   {
      if (items == null || items.Count == 0)
         throw new InvalidOperationException("Нет данных ТСМ для экспорта ВОР.");
      if (options.StartChapter < 1)
         throw new ArgumentOutOfRangeException(nameof(options.StartChapter));
      if (options.RoundWeight is < 0 or > 15 || options.RoundPaint is < 0 or > 15)
         throw new InvalidOperationException("Недопустимое округление веса или площади.");
      if (items.Any(item => !double.IsFinite(item.Weight) || !double.IsFinite(item.Paint) || item.Paint < 0))
         throw new InvalidOperationException("В данных ТСМ обнаружен некорректный вес или площадь.");
      if (File.Exists(destination))
         throw new IOException("Файл экспорта уже существует.");

      TitanLog.Info("BOP export started. Template=" + templatePath + "; Output=" + destination
                    + "; Items=" + items.Count + "; WeightsInTonnes=" + weightsInTonnes);
      // GroupBy keeps first-appearance order, so chapters follow the item order; a null group
      // becomes "".
      var groups = items.GroupBy(item => item.Group ?? "").ToList();
      ExcelTemplateWriter.Export(
         templatePath, destination, "Вариант для импорта", sheet =>
      {
         sheet.Set("D1", options.Document);
         sheet.Set("D2", options.Version);
         foreach (var item in options.ProjectCells)
            sheet.Set(item.Key, item.Value);
         sheet.Set("A17", options.ChapterTitle);
         var row = 18; var chapter = options.StartChapter;
         // Uses long arithmetic. The last row written is 17 + groups + items + 1 + coatings, which
         // equals this sum and is kept within the Excel limit of 1,048,576 rows.
         if (18L + items.Count + groups.Count + options.Coatings.Count > 1048576)
            throw new InvalidOperationException("Превышено допустимое количество строк Excel.");
         foreach (var group in groups)
         {
            // For StartChapter 1 with group A (two items) and group B (one item), rows 18–22 read
            // 1, 1.1, 1.2, 2, 2.1, and the coating chapter is 3 on row 23. Chapter numbers are
            // numeric cells, and positions are text.
            sheet.Set(row, 1, (double)chapter);
            sheet.Set(row, 2, group.Key);
            Row(row++, group.Sum(item => item.Weight));
            var position = 1;
            foreach (var item in group)
            {
               sheet.Set(row, 1, $"{chapter}.{position++}");
               sheet.Set(row, 2, $"{item.Section} по {item.Standard} из стали {item.Material}");
               Row(row++, item.Weight);
            }
            chapter++;
         }
         // Paint is summed over all items, not per group.
         var paint = items.Sum(item => item.Paint);
         sheet.Set(row, 1, (double)chapter);
         sheet.Set(row, 2, "Устройство антикоррозийной защиты металлических конструкций");
         CoatRow(row++, paint, "м2", options.RoundPaint);
         var coatingPosition = 1;
         foreach (var coating in options.Coatings)
         {
            if (!double.IsFinite(coating.ConsumptionGramsPerSquareMetre) || coating.ConsumptionGramsPerSquareMetre < 0)
               throw new InvalidOperationException("Некорректный расход покрытия: " + coating.Name);
            sheet.Set(row, 1, $"{chapter}.{coatingPosition++}");
            sheet.Set(row, 2, coating.Name);
            // For example, 150 m² at 200 g/m² gives 150 × 200 / 1000 = 30 kg, rounded with
            // RoundWeight.
            CoatRow(row++, paint * coating.ConsumptionGramsPerSquareMetre / 1000.0,
                    "кг", options.RoundWeight);
         }

         // weightsInTonnes changes only the unit label in column C; weights are not converted.
         // Column D holds the value from Math.Round, which rounds midpoints to even. Columns E–H
         // hold formula, link, file and sheet number.
         void Row(int index, double weight)
         {
            if (!double.IsFinite(weight))
               throw new InvalidOperationException("Некорректный суммарный вес группы.");
            sheet.Set(index, 3, weightsInTonnes ? "т" : "кг");
            sheet.Set(index, 4, Math.Round(weight, options.RoundWeight));
            sheet.Set(index, 5, options.Formula);
            sheet.Set(index, 6, options.Link);
            sheet.Set(index, 7, options.File);
            sheet.Set(index, 8, options.SheetNumber);
         }
         // Mirrors Row but uses the Coat-specific formula, link and sheet number with the shared
         // File. The caller picks the decimals: RoundPaint for the area, RoundWeight for coating
         // masses.
         void CoatRow(int index, double amount, string unit, int decimals)
         {
            if (!double.IsFinite(amount) || amount < 0)
               throw new InvalidOperationException("Некорректное количество покрытия.");
            sheet.Set(index, 3, unit);
            sheet.Set(index, 4, Math.Round(amount, decimals));
            sheet.Set(index, 5, options.FormulaCoat);
            sheet.Set(index, 6, options.LinkCoat);
            sheet.Set(index, 7, options.File);
            sheet.Set(index, 8, options.SheetNumberCoat);
         }
      });
      TitanLog.Info("BOP export completed. Output=" + destination
                    + "; Groups=" + groups.Count + "; DetailRows=" + items.Count);
   }
}
