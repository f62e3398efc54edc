/*
 * A single reused modal popup lets the user pick an image file and a range option for one data
 * type, then hands the outcome back through public fields. Callers take the window from
 * GetInstance, call ToShowDialog with a data type, key and suggested count, and read ReturnResult
 * and ReturnData once the dialog ends. Picking a file copies it into a per-key folder and stores
 * the copy's path in a static field. Save requires that path and a passing permission check before
 * building the result; Save, Cancel and the close box all only hide the window, so the same
 * instance serves the next call.
 */
using Editor.Application.Manager;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Pro.Common;
using Pro.ExControls.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.IO;
using Microsoft.Win32;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Threading;
namespace Editor.Application.Operate.Advanced
{
    /// <summary>
    /// ImageEdit.xaml 的交互逻辑
    /// </summary>
    public partial class ImageEdit : PopupWindow
    {
        /// <summary>
        /// Null until Save succeeds; ToShowDialog and Cancel both reset it to null, so callers
        /// should check ReturnResult first.
        /// </summary>
        public ImageEditModel ReturnData;
        /// <summary>
        /// True only after Save has passed both its checks; every other way out of the dialog
        /// leaves it false.
        /// </summary>
        public bool ReturnResult;

        /// <summary>
        /// Remembers which range list is loaded so ToShowDialog reloads only when the type changes;
        /// it starts at the enum's default value, so a first call with that value skips loading.
        /// </summary>
        private EDataType currentDataType;
        /// <summary>
        /// Its Key names the subfolder under the template image path that picked images are copied
        /// into.
        /// </summary>
        private DBKey dbKey;
        private static ImageEdit instance;
        /// <summary>
        /// Static and not cleared by ToShowDialog, so a path chosen in an earlier opening is still
        /// set on the next one and Save accepts it without a new pick.
        /// </summary>
        private static string imagePath;
        /// <summary>
        /// Shown in the title and passed to the permission check on Save.
        /// </summary>
        private int suggestCount = 0;

        /// <summary>
        /// Private so the window is only obtained through GetInstance.
        /// </summary>
        private ImageEdit()
        {
            InitializeComponent();

            InitEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ImageEdit GetInstance()
        {
            // Created lazily on first use; the owner is set to the application's main window so
            // the popup opens centred over it.
            if (instance == null)
            {
                instance = new ImageEdit();
                instance.Owner = System.Windows.Application.Current.MainWindow;
                instance.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            return instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToShowDialog(EDataType aDataType, DBKey aKey, int aCount)
        {
            try
            {
                // State is reset before showing so results from a previous opening never leak into
                // this one.
                suggestCount = aCount;
                dbKey = aKey;
                ReturnResult = false;
                ReturnData = null;
                if (currentDataType != aDataType)
                {
                    currentDataType = aDataType;
                    LoadRangeSource(currentDataType);
                }
                // Title and ShowDialog run through InvokeHelper on this window; the modal loop
                // ends when Save, Cancel or closing hides the window.
                InvokeHelper.Invoke(this, new Action(() =>
                {
                    // For example, aCount of 4 puts "(4)" into the title as the suggested per-row
                    // limit.
                    this.Title = $"编辑图片[宽度 × 高度]，建议每行不超过({suggestCount})张";
                    ShowDialog();
                }), DispatcherPriority.Normal);
                
            }
            catch (Exception exc)
            {
                // Errors are only logged; ReturnResult stays false, so the caller sees the call as
                // not confirmed.
                LogHelper.GetLogger().Print.Error(exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImageEditModel BuildReturnData()
        {
            // Always returns an object, even after an exception, with whatever fields were set
            // before it.
            ImageEditModel result = new ImageEditModel();
            try
            { 
                CommonControlItem selectItem = null;
                List<string> coloums = null;
                selectItem = ComboBox_Range.SelectedItem as CommonControlItem;
                if (selectItem != null)
                {
                    // The as cast gives null when Value is not a List<string>, and Coloums is then
                    // null, as it is with no selection.
                    coloums = selectItem.Value as List<string>;
                }
                result.Coloums = coloums;
                result.ImagePath = imagePath;
            }
            catch (Exception exc)
            {
                LogHelper.GetLogger().Print.Error(exc);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitEvents()
        {
            try
            {
                this.Button_Save.Click += Button_Save_Click;
                this.Button_Cancel.Click += Button_Cancel_Click;
                this.Closing += Window_Closing;
                // Items are shown by their Name and their Tag is used as the selected value.
                this.ComboBox_Range.SelectedValuePath = "Tag";
                this.ComboBox_Range.DisplayMemberPath = "Name";
                this.ComboBox_Range.SelectedIndex = 0;
                Button_ChangeImage.Click += Button_ChangeImage_Click;
            }
            catch (Exception exc)
            {
                LogHelper.GetLogger().Print.Error(exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadRangeSource(EDataType dataType)
        { 
            // Types not matched by any case leave the previous list and labels in place; every
            // matched case sets the same two label texts.
            InvokeHelper.Invoke(this, new Action(() =>
            {
                switch (dataType)
                {
                    case EDataType.AndroidImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.AndroidImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                    case EDataType.IosImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.IosImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                    case EDataType.SeniorImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.SeniorCssImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                    case EDataType.SeniorAndroidImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.SeniorAndroidImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                    case EDataType.SeniorImgLinkImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.SeniorImgLinkImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                    case EDataType.SeniorGoldenImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.SeniorGoldenImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                    case EDataType.SeniorAndroidMultiImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.SeniorAndroidMultiImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                    case EDataType.SeniorBoothImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.SeniorBoothImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                    case EDataType.SeniorBannerImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.SeniorBannerImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                    case EDataType.SeniorBookingImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.SeniorBookingImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                    case EDataType.SeniorDetailImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.SeniorDetailImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                    case EDataType.SeniorIosImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.SeniorIosImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                    case EDataType.SeniorIosMultiImage:
                        this.ComboBox_Range.ItemsSource = CommonDataSource.SeniorIosMultiImageEditSource;
                        this.WidthAndHeight.Text = "图片尺寸";
                        this.Size.Text = "建议尺寸";
                        break;
                }
                // Selecting the first entry after swapping the list gives Save a selected item
                // unless the list is empty.
                this.ComboBox_Range.SelectedIndex = 0;
            }), DispatcherPriority.Normal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SelectImage()
        {
            try
            {
                string result = "";
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // With DereferenceLinks off, choosing a shortcut returns the shortcut file's own
                // path rather than its target.
                openFileDialog.DereferenceLinks = false;
                openFileDialog.RestoreDirectory = true;
                openFileDialog.DefaultExt = "jpg";
                // Each filter is a description and pattern pair separated by a bar; the first
                // entry accepts all five extensions.
                openFileDialog.Filter = "所有图片格式(*.jpg/*.jpeg/*.gif/*.png/*.bmp)|*.jpg;*.jpeg;*.gif;*.png;*.bmp;| JPGjpg图像文件(*.jpg)|*.jpg;|JPEGjpeg图像文件(*.jpeg)|*.jpeg;|GIFgif图像文件(*.gif)|*.gif;|PNGpng图像文件(*.png)|*.png;|位图文件(*.bmp)|*.bmp;";
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() == true)
                {
                    result = openFileDialog.FileName;
                    // The picked file is copied into TemplateImagePath/dbKey.Key, and the folder
                    // is created on first use.
                    string templateImgPath = Path.Combine(EditorConfig.TemplateImagePath, dbKey.Key);
                    if (!Directory.Exists(templateImgPath))
                    {
                        Directory.CreateDirectory(templateImgPath);
                    }
                    string fileName = MyTools.NewGuid();
                    string filepath = Path.Combine(templateImgPath, fileName);
                    // The overwrite flag lets the copy replace any file that already has the same
                    // generated name.
                    File.Copy(result, filepath, true);
                    result = filepath;
                }
                else
                {
                    result = "";
                }
                // Returns the copy's path, or an empty string when the user cancels or copying
                // fails.
                return result;
            }
            catch (Exception exc)
            {
                LogHelper.GetLogger().Print.Error(exc);

                // Any failure, such as a missing dbKey or an unreadable file, yields an empty
                // string so the caller keeps the previous selection.
                return "";
            }
        }

        #region 控件事件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_ChangeImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string img = SelectImage();
                if (!string.IsNullOrEmpty(img))
                {
                    // The preview brush is built before imagePath is stored, so an image that
                    // fails to load leaves the earlier path unchanged.
                    Button_ChangeImage.Background = new ImageBrush(new BitmapImage(new Uri(img, UriKind.RelativeOrAbsolute)));
                    imagePath = img;
                }
            }catch(Exception exc)
            {
                LogHelper.GetLogger().Print.Error("异常错误", exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ReturnResult = false;
                ReturnData = null;
                // Hiding rather than closing keeps the single instance usable for later calls.
                Hide();
            }
            catch (Exception exc)
            {
                LogHelper.GetLogger().Print.Error(exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a chosen image the dialog stays open and nothing is returned.
                if (string.IsNullOrEmpty(imagePath))
                {
                    MessageDialog.Show("请选择图片");
                    return;
                }
                // A failed permission check also keeps the dialog open, leaving ReturnResult
                // false.
                if (!CheckManager.Permission_AdvancedEditCount(suggestCount, null, true))
                {
                    return;
                }
                // The result is built before the window hides, while the combo box still holds the
                // user's choice.
                ReturnData = BuildReturnData();
                ReturnResult = true;
                Hide();
            }
            catch (Exception exc)
            {
                LogHelper.GetLogger().Print.Error(exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling the close and hiding instead keeps the singleton alive, since a WPF
            // window that has been closed cannot be shown again.
            e.Cancel = true;
            Hide();
        }
        #endregion
    }
}
