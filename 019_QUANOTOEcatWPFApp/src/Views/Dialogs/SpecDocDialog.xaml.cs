/*
 * Dialog that previews a generated spec document for a unit, lets the user choose which tags it
 * includes, rebuilds it on request and saves it as a Word file. The constructor hands the unit to
 * a SpecDocViewModel. On load, the dialog builds one checkbox per tag, asks the view model for a
 * document and shows it in the viewer. Ticking a box turns saving off and allows regeneration.
 * Regenerating pushes the ticked names and the ShowTags flag into the view model, rebuilds the
 * document and reloads the viewer.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.IO;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    public partial class SpecDocDialog : Window
    {
        public List<CheckBox> UnitTagCheckBoxList { get; set; }
        private SpecDocViewModel ViewModel { get; set; }
        /// <summary>
        /// Path of the most recently generated document, set on load and on each regenerate; the
        /// viewer shows it, and SaveAs derives its source file from it.
        /// </summary>
        private string _fileName;

        public DialogResult Result { get; set; }
        public SpecDocDialog(object unit)
        {
            ViewModel = new();
            ViewModel.SetData(unit);
            DataContext = ViewModel;
            // Starts as Cancel, and nothing in this class assigns another value.
            Result = QUANOTO.Ecat.Types.DialogResult.Cancel;
            Owner = Application.Current.MainWindow;
            InitializeComponent();
        }
        void InitializeUnitTagChkBoxList()
        {
            // One checkbox per tag key, all ticked at first, so the initial document covers every
            // tag.
            foreach (var tag in ViewModel.SelectedTagList)
            {
                var tagChkBtn = new CheckBox
                {
                    Content = tag.Key,
                    IsChecked = true,
                    Margin = new Thickness(5)
                };
                tagChkBtn.Click += Chk_Click;
                UnitTagsChkBoxPanel.Children.Add(tagChkBtn);
            }

            // Collects the names of any unticked checkboxes in the panel into SelectedTagNames.
            foreach (UIElement ele in UnitTagsChkBoxPanel.Children)
            {
                if (ele is CheckBox chkBox && chkBox.IsChecked == false)
                {
                    ViewModel.SelectedTagNames.Add(chkBox.Content.ToString());
                }
            }
            ShowTagChkBox.IsChecked = true;
        }
        private void Chk_Click(object sender, RoutedEventArgs e)
        {
            // Any change to the tag selection turns saving off until the document is rebuilt.
            ViewModel.CanSaveDoc = false;
            int checkedItems = 0;
            int uncheckedItems = 0;
            foreach (UIElement ele in UnitTagsChkBoxPanel.Children)
            {
                if (ele is CheckBox chkBox)
                {
                    checkedItems++;
                    if (!chkBox.IsChecked.Value)
                    {
                        uncheckedItems++;
                    }
                }
            }

            // checkedItems counts every box, not just ticked ones, so regeneration needs at least
            // one ticked box. For example, with 3 boxes and 3 unticked, 3 < 3 is false; with 2
            // unticked, it is true.
            ViewModel.CanRegenerate = uncheckedItems < checkedItems; 
        }

        public string GetSaveToFileName()
        {
            string fileName = string.Empty;
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Word Document Files|*.docx", 
                FilterIndex = 1,
                FileName = @"spec.docx"
            };
            // ShowDialog returns a nullable bool, so both a cancel and a null result leave the
            // name empty.
            if (saveFileDialog.ShowDialog() == true)
            {
                fileName = saveFileDialog.FileName;
            }
            return fileName;
        }
        private void SaveAs_Click(object sender, RoutedEventArgs e)
        {
            string saveToFileName = GetSaveToFileName();
            // Swaps ".html" for ".docx" in the full path of the last generated file, so
            // C:\t\spec.html becomes C:\t\spec.docx; this happens before the chosen name is
            // checked.
            FileInfo fileInfo = new FileInfo(new FileInfo(_fileName).FullName.Replace(".html", ".docx"));
            if (!string.IsNullOrEmpty(saveToFileName))
            { 
                // Overwrites any existing file at the chosen path; the dialog then closes whether
                // or not a file was saved.
                File.Copy(fileInfo.FullName, saveToFileName, true);
            }
            Close();
        }
        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            if (DataContext is DialogViewModelBase viewModel)
                viewModel.Close();
        }

        #region 实时更新文档
        private void RegenerateDoc_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                List<string> selectedTags = new();
                foreach (UIElement ele in UnitTagsChkBoxPanel.Children)
                {
                    if (ele is CheckBox chkBox)
                    {
                        if(chkBox.IsChecked == true)
                        {
                            selectedTags.Add(chkBox.Content.ToString());
                        }
                    }
                }

                ViewModel.SelectedTagNames = selectedTags;
                // An indeterminate (null) state counts as false.
                ViewModel.ShowTags = ShowTagChkBox.IsChecked.GetValueOrDefault();

                ViewModel.SelectedTagsChanged();
                _fileName = ViewModel.GetDocument();
                if (!string.IsNullOrEmpty(_fileName))
                {
                    specDocViewer.SetSource(_fileName);
                    // After a successful rebuild, regenerating stays off and saving is allowed
                    // until the next checkbox click.
                    ViewModel.CanRegenerate = false;
                    ViewModel.CanSaveDoc = true;
                    specDocViewer.Reload();
                }
            }
        }
        #endregion
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            UnitTagCheckBoxList = new List<CheckBox>();
            // Closes at once when the view model reports Canelled, before any checkboxes or
            // documents are created.
            if (ViewModel == null || ViewModel.Canelled)
            {
                Close();
                return;
            }
            InitializeUnitTagChkBoxList();      
            _fileName = ViewModel.GetDocument();
            if (!string.IsNullOrEmpty(_fileName))
            {
                specDocViewer.SetSource(_fileName);
            }
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ShowTagChkBox_Click(object sender, RoutedEventArgs e)
        {
            // Toggling tag display rebuilds the document only when the selection already allows
            // regeneration; otherwise the new setting takes effect on the next regenerate.
            if (ViewModel.CanRegenerate)
            {
                RegenerateDoc_Click(sender, e);
            }
        }
    }

}
