/*
 * Shows per-operation upload counts and an account count as editable integers, plus a choice
 * between validating and ignoring validation, and writes them back to shared static configuration.
 * LoadConfig copies values from OnlineConfig.Upload and EditorConfig into the text boxes and check
 * boxes. Each box is clamped to its own range when it loses focus. SaveConfig reads the boxes
 * back, replaces OnlineConfig.Upload, updates EditorConfig and persists both parts through
 * EditorSettingManager. Load and save share data only through the static config and the controls,
 * so the expected order is load, edit, then save.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pro.Common;
using Editor.Domain.Config;
using Editor.Domain.Setting;
using Editor.Application.Manager;
using Editor.Domain;

namespace Editor.Application.MainWindow
{
    /// <summary>
    /// EditorSetting.xaml 的交互逻辑
    /// </summary>
    public partial class EditorSetting : UserControl
    {
        /// <summary>
        /// InitializeComponent has to run before InitEvent, because the named controls that
        /// InitEvent subscribes to are created by it; reversing the order would make the first
        /// subscription hit a null field and leave the panel with no handlers.
        /// </summary>
        public EditorSetting()
        {
            InitializeComponent();
            InitEvent();
        }

        void InitEvent()
        {
            try
            {
                // The default button only rewrites the boxes; it does not save, so its values
                // reach the configuration only through a later SaveConfig call.
                Button_Default.Click += new RoutedEventHandler(Button_Default_Click);
                // All seventeen numeric boxes share one LostFocus handler, which tells them apart
                // by control Name; a box renamed in XAML without a matching case in the switch is
                // still rewritten as an integer, but with no range applied.
                TextBox_API.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_ChosedAccount.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_PlanAdd.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_PlanUpdate.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_PlanDelete.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_GroupAdd.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_GroupUpdate.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_GroupDelete.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_KeywordAdd.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_KeywordUpdate.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_KeywordDelete.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_IdeaAdd.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_IdeaUpdate.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_IdeaDelete.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_TemplateAdd.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_TemplateUpdate.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                TextBox_TemplateDelete.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
            }
            catch (Exception ex)
            {
                // A failure here is logged and swallowed, so the panel still appears, but boxes
                // after the failing subscription get no range clamp.
                Log.Print.Error("初始化设置界面失败！",ex);
            }
        }

        /// <summary>
        /// Fills the controls from the static OnlineConfig.Upload and EditorConfig values without
        /// clamping; setting Text does not raise LostFocus, so a stored value outside a box's range
        /// shows as stored until that box loses focus.
        /// </summary>
        public void LoadConfig()
        {
            try
            {
                TextBox_API.Text = OnlineConfig.Upload.APICount.ToString();
                TextBox_ChosedAccount.Text = EditorConfig.ChosedAccountCount.ToString();
                TextBox_PlanAdd.Text = OnlineConfig.Upload.PlanAddCount.ToString();
                TextBox_PlanUpdate.Text = OnlineConfig.Upload.PlanUpdateCount.ToString();
                TextBox_PlanDelete.Text = OnlineConfig.Upload.PlanDeleteCount.ToString();
                TextBox_GroupAdd.Text = OnlineConfig.Upload.GroupAddCount.ToString();
                TextBox_GroupUpdate.Text = OnlineConfig.Upload.GroupUpdateCount.ToString();
                TextBox_GroupDelete.Text = OnlineConfig.Upload.GroupDeleteCount.ToString();
                TextBox_KeywordAdd.Text = OnlineConfig.Upload.KeywordAddCount.ToString();
                TextBox_KeywordUpdate.Text = OnlineConfig.Upload.KeywordUpdateCount.ToString();
                TextBox_KeywordDelete.Text = OnlineConfig.Upload.KeywordDeleteCount.ToString();
                TextBox_IdeaAdd.Text = OnlineConfig.Upload.IdeaAddCount.ToString();
                TextBox_IdeaUpdate.Text = OnlineConfig.Upload.IdeaUpdateCount.ToString();
                TextBox_IdeaDelete.Text = OnlineConfig.Upload.IdeaDeleteCount.ToString();
                TextBox_TemplateAdd.Text = OnlineConfig.Upload.TemplateAddCount.ToString();
                TextBox_TemplateUpdate.Text = OnlineConfig.Upload.TemplateUpdateCount.ToString();
                TextBox_TemplateDelete.Text = OnlineConfig.Upload.TemplateDeleteCount.ToString();

                // The two check boxes are set as a pair: a stored 0 checks Validate and clears
                // IgnoreValidate, while any other value, for example 2, shows as ignore.
                if (EditorConfig.IgnoreValidate == 0)
                {
                    CheckBox_Validate.IsChecked = true;
                    CheckBox_IgnoreValidate.IsChecked = false;
                }
                else
                {
                    CheckBox_Validate.IsChecked = false;
                    CheckBox_IgnoreValidate.IsChecked = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed load leaves the boxes before the
                // failing line filled and the rest with whatever text they had.
                Log.Print.Error("初始化设置界面失败！", ex);
            }
        }

        //保存配置
        public void SaveConfig()
        {
            try
            {
                int tmpPara = 0;

                // A fresh UploadSetting is filled rather than editing OnlineConfig.Upload in
                // place, so the live object is swapped in one step only after every box has been
                // read without error.
                UploadSetting uploadSet = new UploadSetting();
                // Boxes are read as they stand. Values pass through the range clamp on LostFocus;
                // the window's save button takes the focus first, so the box being typed in is
                // clamped before it is read.
                tmpPara = MyConvert.ToInt(TextBox_API.Text);
                uploadSet.APICount = tmpPara;

                tmpPara = MyConvert.ToInt(TextBox_PlanAdd.Text);
                uploadSet.PlanAddCount = tmpPara;
                tmpPara = MyConvert.ToInt(TextBox_PlanUpdate.Text);
                uploadSet.PlanUpdateCount = tmpPara;
                tmpPara = MyConvert.ToInt(TextBox_PlanDelete.Text);
                uploadSet.PlanDeleteCount = tmpPara;

                tmpPara = MyConvert.ToInt(TextBox_GroupAdd.Text);
                uploadSet.GroupAddCount = tmpPara;
                tmpPara = MyConvert.ToInt(TextBox_GroupUpdate.Text);
                uploadSet.GroupUpdateCount = tmpPara;
                tmpPara = MyConvert.ToInt(TextBox_GroupDelete.Text);
                uploadSet.GroupDeleteCount = tmpPara;

                tmpPara = MyConvert.ToInt(TextBox_KeywordAdd.Text);
                uploadSet.KeywordAddCount = tmpPara;
                tmpPara = MyConvert.ToInt(TextBox_KeywordUpdate.Text);
                uploadSet.KeywordUpdateCount = tmpPara;
                tmpPara = MyConvert.ToInt(TextBox_KeywordDelete.Text);
                uploadSet.KeywordDeleteCount = tmpPara;

                tmpPara = MyConvert.ToInt(TextBox_IdeaAdd.Text);
                uploadSet.IdeaAddCount = tmpPara;
                tmpPara = MyConvert.ToInt(TextBox_IdeaUpdate.Text);
                uploadSet.IdeaUpdateCount = tmpPara;
                tmpPara = MyConvert.ToInt(TextBox_IdeaDelete.Text);
                uploadSet.IdeaDeleteCount = tmpPara;

                tmpPara = MyConvert.ToInt(TextBox_TemplateAdd.Text);
                uploadSet.TemplateAddCount = tmpPara;
                tmpPara = MyConvert.ToInt(TextBox_TemplateUpdate.Text);
                uploadSet.TemplateUpdateCount = tmpPara;
                tmpPara = MyConvert.ToInt(TextBox_TemplateDelete.Text);
                uploadSet.TemplateDeleteCount = tmpPara;

                // The new upload setting replaces OnlineConfig.Upload before it is persisted. If
                // SaveUploadSetting throws, the in-memory values are already changed, the
                // editor config part below is not saved and the error goes to the caller.
                OnlineConfig.Upload = uploadSet;
                EditorSettingManager.SaveUploadSetting(uploadSet);

                // Only IgnoreValidate and ChosedAccount are set on this object before it is saved.
                EditorConfigSetting editorConfigSetting = new EditorConfigSetting();
                // IsChecked is a nullable bool, so comparing with true treats an unset (null)
                // state like unchecked, which stores 1.
                if (CheckBox_Validate.IsChecked == true)
                {
                    // IgnoreRepeatCheck is kept equal to IgnoreValidate in memory, but only
                    // IgnoreValidate is copied into editorConfigSetting for saving.
                    EditorConfig.IgnoreRepeatCheck = EditorConfig.IgnoreValidate = 0;
                    editorConfigSetting.IgnoreValidate = 0;
                }
                else
                {
                    EditorConfig.IgnoreRepeatCheck = EditorConfig.IgnoreValidate = 1;
                    editorConfigSetting.IgnoreValidate = 1;
                }

                // ChosedAccount is read from EditorConfig when loading, so it is written back there
                // as well as saved through EditorConfigSetting.
                tmpPara =MyConvert.ToInt( TextBox_ChosedAccount.Text);
                // The chained assignment runs right to left, so the saved object and the static
                // EditorConfig get the same value; text 25 sets both to 25.
                EditorConfig.ChosedAccountCount = editorConfigSetting.ChosedAccount = tmpPara;

                // This runs only if SaveUploadSetting succeeded; an exception from either save
                // call reaches the catch below.
                EditorSettingManager.SaveEditorConfigSetting(editorConfigSetting);
            }
            catch (Exception ex)
            {
                Log.Print.Error("保存设置失败！", ex);
                // The window that called the save is told, and stays open.
                throw;
            }
        }

        /// <summary>
        /// Reads the box's text as an integer, clamps it to a range chosen by the control's Name,
        /// and writes the result back as text. Empty or null text skips the conversion and keeps 0,
        /// which every case raises to 1.
        /// </summary>
        void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // InitEvent subscribes only TextBoxes, so the cast succeeds here; any other sender
                // would leave textbox null, and the next line would throw into the catch without
                // changing any text.
                TextBox textbox = sender as TextBox;
                string name = textbox.Name;
                string text = textbox.Text;
                int tmpPara = 0;
                if (!string.IsNullOrEmpty(text))
                {
                    tmpPara = MyConvert.ToInt(text);
                }


                // Each case raises values below 1 to 1 and lowers values above its maximum to that
                // maximum; TextBox_API with 250 becomes 100, and with -3 becomes 1.
                switch (name)
                {
                    case "TextBox_API":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 100)
                            {
                                tmpPara = 100;
                            }
                            break;
                        }
                    // The account count uses the same 1 to 100 range as the API count.
                    case "TextBox_ChosedAccount":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 100)
                            {
                                tmpPara = 100;
                            }
                            break;
                        }

                    // Plan and group adds allow at most 10, far less than their update and delete
                    // counterparts; typing 15 here leaves 10.
                    case "TextBox_PlanAdd":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 10)
                            {
                                tmpPara = 10;
                            }
                            break;
                        }
                    // Plan update and delete stop at 1000, while the group equivalents below stop
                    // at 5000.
                    case "TextBox_PlanUpdate":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 1000)
                            {
                                tmpPara = 1000;
                            }
                            break;
                        }
                    case "TextBox_PlanDelete":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 1000)
                            {
                                tmpPara = 1000;
                            }
                            break;
                        }

                    case "TextBox_GroupAdd":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 10)
                            {
                                tmpPara = 10;
                            }
                            break;
                        }
                    case "TextBox_GroupUpdate":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 5000)
                            {
                                tmpPara = 5000;
                            }
                            break;
                        }
                    case "TextBox_GroupDelete":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 5000)
                            {
                                tmpPara = 5000;
                            }
                            break;
                        }

                    // Idea add has the largest ceiling, 10000; idea update and delete stop at
                    // 3000.
                    case "TextBox_IdeaAdd":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 10000)
                            {
                                tmpPara = 10000;
                            }
                            break;
                        }
                    case "TextBox_IdeaUpdate":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 3000)
                            {
                                tmpPara = 3000;
                            }
                            break;
                        }
                    case "TextBox_IdeaDelete":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 3000)
                            {
                                tmpPara = 3000;
                            }
                            break;
                        }

                    // All three keyword boxes share the 1 to 3000 range.
                    case "TextBox_KeywordAdd":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 3000)
                            {
                                tmpPara = 3000;
                            }
                            break;
                        }
                    case "TextBox_KeywordUpdate":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 3000)
                            {
                                tmpPara = 3000;
                            }
                            break;
                        }
                    case "TextBox_KeywordDelete":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 3000)
                            {
                                tmpPara = 3000;
                            }
                            break;
                        }

                    // Template add is capped at 3000, although the default button puts 10 here.
                    case "TextBox_TemplateAdd":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 3000)
                            {
                                tmpPara = 3000;
                            }
                            break;
                        }

                    // The template update and delete boxes only need a positive count.
                    case "TextBox_TemplateUpdate":
                    case "TextBox_TemplateDelete":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            break;
                        }

                    case "TextBox_IdeaPriceRange":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 15)
                            {
                                tmpPara = 15;
                            }
                            break;
                        }

                    case "TextBox_IgnoreValidate":
                        {
                            if (tmpPara < 1)
                            {
                                tmpPara = 1;
                            }
                            if (tmpPara > 5)
                            {
                                tmpPara = 5;
                            }
                            break;
                        }
                }

                // Every box bound here is rewritten as a plain integer, so any text
                // MyConvert.ToInt turns into 0 ends up as the lower bound.
                textbox.Text = tmpPara.ToString();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so focus still moves on and the box keeps
                // whatever text it had before the handler ran.
                Log.Print.Error("编辑框失去焦点处理失败！", ex);
            }
        }


        /// <summary>
        /// Writes fixed defaults straight into the boxes. Each value already lies inside its box's
        /// clamp range, for example 50 within 1 to 100 for API and 10000 at the top of IdeaAdd's
        /// range, so none of them would change when the box next loses focus.
        /// </summary>
        void Button_Default_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TextBox_API.Text = "50";
                TextBox_ChosedAccount.Text = "10";
                TextBox_PlanAdd.Text = "10";
                TextBox_PlanUpdate.Text = "1000";
                TextBox_PlanDelete.Text = "1000";
                TextBox_GroupAdd.Text = "10";
                TextBox_GroupUpdate.Text = "5000";
                TextBox_GroupDelete.Text = "5000";
                TextBox_KeywordAdd.Text = "3000";
                TextBox_KeywordUpdate.Text = "3000";
                TextBox_KeywordDelete.Text = "3000";
                TextBox_IdeaAdd.Text = "10000";
                TextBox_IdeaUpdate.Text = "3000";
                TextBox_IdeaDelete.Text = "3000";
                TextBox_TemplateAdd.Text = "10";
                TextBox_TemplateUpdate.Text = "100";
                TextBox_TemplateDelete.Text = "100";
                // Only CheckBox_Validate is set here. SaveConfig reads just this box, so saving
                // after the default button stores IgnoreValidate as 0.
                CheckBox_Validate.IsChecked = true;
            }
            catch (Exception ex)
            {
                // Failures are logged only; boxes set before the failing line keep their new text.
                Log.Print.Error("恢复默认设置失败！", ex);
            }
        }

    }
}
