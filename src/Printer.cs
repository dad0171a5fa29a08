using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;
using Wizard.Utility;

namespace Wizard
{
    /// <summary>
    /// Builds a printable document of the settings on each wizard page.
    /// </summary>
    public class Printer
    {
        private Data data;

        /// <summary>
        /// Creates a printer for the given wizard data.
        /// </summary>
        /// <param name="data">The wizard's data.</param>
        public Printer(Data data)
        {
            this.data = data;
        }

        /// <summary>
        /// Builds a document with a section per wizard page listing that page's settings, followed by one per axis.
        /// </summary>
        /// <returns>The document to print.</returns>
        public IDocumentPaginatorSource GetFlowDocument()
        {
            Plc.Configuration.Manager configuration = data.Plc.Configuration;
            FlowDocument document = new FlowDocument();
            document.PagePadding = new Thickness(48);
            document.ColumnWidth = 10000;
            document.FontSize = 12;
            document.Blocks.Add(new Paragraph(new Bold(new Run("Wizard Pages"))) { FontSize = 20 });

            foreach (PropertyInfo page in typeof(Data).GetProperties())
            {
                if (typeof(IPageData).IsAssignableFrom(page.PropertyType))
                {
                    object values = page.GetValue(data);
                    document.Blocks.Add(CreateSection(SplitWords(page.Name), values switch
                    {
                        Data.InputDefinitionsData _ when configuration != null => configuration.Inputs.OrderBy(input => input.IONumber)
                            .Select(input => Row("Input " + input.IONumber, input + ", " + SplitWords(input.State.ToString()))),
                        Data.OutputDefinitionsData _ when configuration != null => configuration.Outputs.OrderBy(output => output.IONumber)
                            .Select(output => Row("Output " + output.IONumber, output)),
                        Data.DriveTypeData driveType => new[] { Row("Loaded Drive", driveType.LoadedDrive) },
                        _ => PlainRows(values),
                    }));
                }

                if (page.Name == nameof(Data.AxisConfig))
                {
                    document.Blocks.Add(CreateSection("Advanced Axis Configuration",
                        new[] { Row("Step Frequency (kHz)", Axis.StepFrequency), Row("Drive Fault Delay (s)", Axis.DriveFaultDelay) }
                            .Concat(data.Axes.Select(axis => Row("Invert Axis " + axis.AxisNumber, GeneralUtils.IsBitSet(Axis.AxisInversion, axis.AxisNumber - 1))))));
                }
            }

            foreach (Axis axis in data.Axes)
            {
                document.Blocks.Add(CreateSection("Axis " + axis.AxisNumber, PlainRows(axis)));
            }

            return document;
        }

        /// <summary>
        /// Creates a section with a title and a table of the given rows.
        /// </summary>
        private static Section CreateSection(string title, IEnumerable<TableRow> content)
        {
            Section section = new Section();
            section.Blocks.Add(new Paragraph(new Bold(new Run(title))) { FontSize = 16, Margin = new Thickness(0, 12, 0, 4) });

            Table table = new Table();
            table.Columns.Add(new TableColumn { Width = new GridLength(300) });
            table.Columns.Add(new TableColumn());
            TableRowGroup rows = new TableRowGroup();
            table.RowGroups.Add(rows);
            foreach (TableRow row in content)
            {
                rows.Rows.Add(row);
            }

            section.Blocks.Add(table);
            return section;
        }

        /// <summary>
        /// The rows of the plain public values of the given object.
        /// </summary>
        private static IEnumerable<TableRow> PlainRows(object values)
        {
            foreach (MemberInfo member in values.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                PropertyInfo property = member as PropertyInfo;
                FieldInfo field = member as FieldInfo;
                if ((property == null || !property.CanRead || property.GetIndexParameters().Length != 0) && field == null)
                {
                    continue;
                }

                // Passwords stay off paper; reading UsePassword would also reset the password.
                Type type = property != null ? property.PropertyType : field.FieldType;
                if (member.Name.Contains("Password") || !(IsPlain(type) || (type.IsArray && IsPlain(type.GetElementType()))))
                {
                    continue;
                }

                object value = property != null ? property.GetValue(values) : field.GetValue(values);
                yield return Row(SplitWords(member.Name), value);
            }
        }

        /// <summary>
        /// Creates a table row of a name and its value; an array's items are listed.
        /// </summary>
        private static TableRow Row(string name, object value)
        {
            string text = value is Array array ? string.Join(", ", array.Cast<object>()) : Convert.ToString(value);

            TableRow row = new TableRow();
            row.Cells.Add(new TableCell(new Paragraph(new Run(name)) { Margin = new Thickness(0) }));
            row.Cells.Add(new TableCell(new Paragraph(new Run(text)) { Margin = new Thickness(0) }));
            return row;
        }

        /// <summary>
        /// True for values printed as they are: numbers, bool, char, string and enums.
        /// </summary>
        private static bool IsPlain(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal);
        }

        /// <summary>
        /// Turns a member name such as "isPWMEnabled" into "Is PWM Enabled".
        /// </summary>
        private static string SplitWords(string name)
        {
            string words = Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
            return char.ToUpper(words[0]) + words.Substring(1);
        }
    }
}
