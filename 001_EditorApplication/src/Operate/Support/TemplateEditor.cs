/*
 * Builds a form by reflection over the template model M, with one row per public string field
 * holding a label, a text box and, for image fields, a picker button, then reads the form back
 * into a new M. A label comes from the EAdSearchAll attributes keyed by "table.field", then from a
 * small fixed map, and otherwise is the field name itself. The constructor derives the image kind
 * once from M's type name, and PickImage passes that kind and the key stored by InitControl (null
 * until InitControl runs) to ImageEdit. The empty subclasses at the end only fix M for each add
 * window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Editor.Application.Operate.Advanced;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Filter;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// The add windows' template form: one labelled text box per content field of M (labels from EAdSearchAll); an image
    /// field of a kind ImageEdit serves gets a button that opens ImageEdit and writes the picked image into the fields
    /// of the chosen layout.
    /// </summary>
    public class TemplateEditor<M> : UserControl where M : TemplateBase, new()
    {
        /// <summary>
        /// Static in a generic class, so this is built once per closed M. It takes every public
        /// static EAdSearchAll field that carries the attribute and groups them by "Table.Column",
        /// so a duplicate key keeps the first label instead of making ToDictionary throw.
        /// </summary>
        private static readonly Dictionary<string, string> Labels = typeof(EAdSearchAll).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => f.GetCustomAttribute<AttachSearchColumnDataAttributes>()).Where(a => a != null)
            .GroupBy(a => a.Table + "." + a.Column).ToDictionary(g => g.Key, g => g.First().Label);

        /// <summary>
        /// Fallback labels, used only when the field name is not found under M's table in Labels.
        /// </summary>
        private static readonly Dictionary<string, string> OtherLabels = new Dictionary<string, string>
        {
            { "PicImg", "图片" }, { "LogoImg", "Logo图片" }, { "PackageNameH1", "应用包名" }, { "PackageVersionH1", "应用版本号" }
        };

        /// <summary>
        /// Keyed by field, so GetDataModel can write each text back to its own field, and PickImage
        /// can match the dialog's column names against field names.
        /// </summary>
        private readonly Dictionary<FieldInfo, TextBox> boxes = new Dictionary<FieldInfo, TextBox>();
        /// <summary>
        /// NONE means the form gets no picker buttons at all.
        /// </summary>
        private readonly EDataType imageType;
        private DBKey key;

        public TemplateEditor()
        {
            EDataType kind;
            // Drops M's first character and parses the rest as an EDataType. For MAndroid, if
            // EDataType has a member "Android" and its value plus 100 is also a defined member,
            // that member becomes the image kind; otherwise the kind is NONE.
            imageType = Enum.TryParse(typeof(M).Name.Substring(1), out kind) && Enum.IsDefined(typeof(EDataType), (int)kind + 100) ? (EDataType)((int)kind + 100) : EDataType.NONE;
            var grid = new Grid { Margin = new Thickness(4) };
            // The three columns are the label (auto width), the text box (takes the rest) and the
            // optional button (auto width).
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // The table name is M's first ancestor named JW_..., or M's own name, and it is used
            // as the prefix for Labels lookups.
            string table = Editor.DalSQLite.SqliteDal.TableName(typeof(M));
            // Only string fields declared below TemplateBase are shown, skipping names that end in
            // Bak or Relations; fields left out get no box and keep their default value in
            // GetDataModel.
            foreach (FieldInfo f in typeof(M).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType == typeof(string)
                && f.DeclaringType != typeof(TemplateBase) && !f.Name.EndsWith("Bak") && !f.Name.EndsWith("Relations")))
            {
                // The new row's index is the count before adding, so rows follow the order in
                // which the fields are found.
                int row = grid.RowDefinitions.Count;
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                string label;
                if (!Labels.TryGetValue(table + "." + f.Name, out label) && !OtherLabels.TryGetValue(f.Name, out label)) label = f.Name;
                var text = new TextBlock { Text = label, Margin = new Thickness(2, 4, 6, 4), VerticalAlignment = VerticalAlignment.Center };
                var box = new TextBox { Margin = new Thickness(2) };
                Grid.SetRow(text, row);
                Grid.SetRow(box, row);
                Grid.SetColumn(box, 1);
                grid.Children.Add(text);
                grid.Children.Add(box);
                boxes[f] = box;
                // A button appears only on fields whose name ends in Img, and only when the image
                // kind is known.
                if (imageType != EDataType.NONE && f.Name.EndsWith("Img"))
                {
                    var button = new Button { Content = "选择图片", Margin = new Thickness(2), Padding = new Thickness(6, 0, 6, 0) };
                    // The foreach variable is fresh on each pass, so every button opens the picker
                    // for its own field.
                    button.Click += (s, e) => PickImage(f);
                    Grid.SetRow(button, row);
                    Grid.SetColumn(button, 2);
                    grid.Children.Add(button);
                }
            }
            Content = new ScrollViewer { Content = grid, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        /// <summary>
        /// Stores the key that PickImage later hands to ImageEdit; call this before the user can
        /// click a picker button.
        /// </summary>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            key = aKey;
        }

        /// <summary>A new model holding the trimmed texts of the form.</summary>
        public M GetDataModel()
        {
            var model = new M();
            // Every box is written, so an empty box gives an empty string, not null.
            foreach (var pair in boxes) pair.Key.SetValue(model, pair.Value.Text.Trim());
            return model;
        }

        private void PickImage(FieldInfo aField)
        {
            try
            {
                ImageEdit edit = ImageEdit.GetInstance();
                // The last argument is the number of Img fields on this form, for example 2 for a
                // form with PicImg and LogoImg.
                edit.ToShowDialog(imageType, key, boxes.Keys.Count(f => f.Name.EndsWith("Img")));
                // Cancelling, or a result with no data, leaves every box unchanged.
                if (!edit.ReturnResult || edit.ReturnData == null) return;
                // With no columns in the result, only the clicked field is filled. Otherwise each
                // listed column that is on the form gets the same path, and the clicked field is
                // filled only if it is listed.
                var columns = edit.ReturnData.Coloums ?? new List<string> { aField.Name };
                foreach (var pair in boxes.Where(p => columns.Contains(p.Key.Name))) pair.Value.Text = edit.ReturnData.ImagePath;
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so a failing dialog leaves the window
                // open.
                LogHelper.Print.Error(ex);
            }
        }
    }

    public class SeniorAndroidAdd : TemplateEditor<MSeniorAndroid> { }
    public class SeniorAndroidMultiAdd : TemplateEditor<MSeniorAndroidMulti> { }
    public class SeniorBanner : TemplateEditor<MSeniorBanner> { }
    public class SeniorBooking : TemplateEditor<MSeniorBooking> { }
    public class SeniorBooth : TemplateEditor<MSeniorBooth> { }
    public class SeniorCss : TemplateEditor<MSeniorCss> { }
    public class SeniorDetail : TemplateEditor<MSeniorDetail> { }
    public class SeniorHunter : TemplateEditor<MSeniorHunter> { }
}

namespace Editor.Application.Operate.TemplateControls.AddWindows
{
    public class Highlight : TemplateEditor<MHighlight> { }
    public class AndroidAdd : TemplateEditor<MAndroid> { }
    public class IosAdd : TemplateEditor<MIos> { }
    public class Phone : TemplateEditor<MPhone> { }
    public class SeniorGolden : TemplateEditor<MSeniorGolden> { }
    public class SeniorImgLink : TemplateEditor<MSeniorImgLink> { }
    public class SeniorIosAdd : TemplateEditor<MSeniorIos> { }
    public class SeniorIosMultiAdd : TemplateEditor<MSeniorIosMulti> { }
}
