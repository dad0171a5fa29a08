using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;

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
            FlowDocument document = new FlowDocument();
            document.PagePadding = new Thickness(48);
            document.ColumnWidth = 10000;
            document.FontSize = 12;
            document.Blocks.Add(new Paragraph(new Bold(new Run("Wizard Pages"))) { FontSize = 20 });

            foreach (PropertyInfo page in typeof(Data).GetProperties())
            {
                if (typeof(IPageData).IsAssignableFrom(page.PropertyType))
                {
                    document.Blocks.Add(CreateSection(SplitWords(page.Name), page.GetValue(data)));
                }
            }

            foreach (Axis axis in data.Axes)
            {
                document.Blocks.Add(CreateSection("Axis " + axis.AxisNumber, axis));
            }

            return document;
        }

        /// <summary>
        /// Creates a section with a title and a table of the plain values of the given object.
        /// </summary>
        private static Section CreateSection(string title, object values)
        {
            Section section = new Section();
            section.Blocks.Add(new Paragraph(new Bold(new Run(title))) { FontSize = 16, Margin = new Thickness(0, 12, 0, 4) });

            Table table = new Table();
            table.Columns.Add(new TableColumn { Width = new GridLength(300) });
            table.Columns.Add(new TableColumn());
            TableRowGroup rows = new TableRowGroup();
            table.RowGroups.Add(rows);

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
                string text = value is Array array ? string.Join(", ", array.Cast<object>()) : Convert.ToString(value);

                TableRow row = new TableRow();
                row.Cells.Add(new TableCell(new Paragraph(new Run(SplitWords(member.Name))) { Margin = new Thickness(0) }));
                row.Cells.Add(new TableCell(new Paragraph(new Run(text)) { Margin = new Thickness(0) }));
                rows.Rows.Add(row);
            }

            section.Blocks.Add(table);
            return section;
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
