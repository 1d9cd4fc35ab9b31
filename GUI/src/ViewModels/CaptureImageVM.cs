/*
 * Backs a review-details dialog for a list of instances: it holds the review entries being shown,
 * the selected index, the selected entry's image path and comments, and toolbar and navigation
 * state. InitializeVM, run by the constructor and by the CurrentInstances setter, builds each
 * entry's comment list and loads the first entry. AddNewReviewDetails, RemoveReviewDetails and
 * SelectedDetails move the selection, and SourceAsImage decodes the file named by ImageSource
 * again on every read. CanCapture reads the active document's data model to decide whether
 * capturing is allowed.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using GUI;
using GUI.HelperClasses;
using GUI.Properties;
using GuiFramework;

namespace GUI.ViewModels
{
    class CaptureImageVM : INotifyPropertyChanged
    {
        /// <summary>
        /// Kept equal to the number of entries in CurrentInstanceReviewDetails by InitializeVM,
        /// AddNewReviewDetails and RemoveReviewDetails.
        /// </summary>
        public int ToolBarButtonCount = 0;
        public List<ReviewDetails> CurrentInstanceReviewDetails = new List<ReviewDetails>();
        public int SelectedReviewDetailsIndex = 0;

        public CaptureImageVM(List<Instance> instances)
        {
            InitializeVM(instances);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns null when the path is empty or the file does not exist. OnLoad reads the whole
        /// image before the using block disposes the stream, so the bitmap stays usable and the
        /// file is not held open.
        /// </summary>
        public BitmapImage SourceAsImage
        {
            get
            {
                BitmapImage bi = null;
                if (!string.IsNullOrEmpty(ImageSource) && File.Exists(ImageSource))
                {
                    bi = new BitmapImage();
                    using (var fs = File.OpenRead(ImageSource))
                    {
                        bi.BeginInit();
                        bi.StreamSource = fs;
                        bi.CacheOption = BitmapCacheOption.OnLoad;
                        bi.EndInit();
                    }
                }

                return bi;
            }            
        }

        public string Title
        {
            get { return Resources.ReviewDetails; }
        }

        private bool isNextButtonEnabled;
        public bool IsNextButtonEnabled
        {
            get { return isNextButtonEnabled; }
            set
            {
                isNextButtonEnabled = value;
                OnPropertyChanged("IsNextButtonEnabled");
            }
        }

        private bool isPrevButtonEnabled;
        public bool IsPrevButtonEnabled
        {
            get { return isPrevButtonEnabled; }
            set
            {
                isPrevButtonEnabled = value;
                OnPropertyChanged("IsPrevButtonEnabled");
            }
        }

        public bool IsInstanceIgnored;

        /// <summary>
        /// Returns true when there is no active document or no data model. It is false only when
        /// the model's GetCaptureOnIgnoreInstance setting is on, this instance is ignored, and no
        /// entry has any captured comment.
        /// </summary>
        public bool CanCapture
        {
            get
            {
                bool canCapture = true;
                DocumentDataManager currentDocument = GUIApp.GetGuiAppInstance().GetActiveDocument();

                if (null != currentDocument)
                {
                    var data = GUIApp.GetGuiAppInstance().GetDataModel(currentDocument.DocID) as GuiDataModel;                    
                    if (null != data)
                        if (data.GetCaptureOnIgnoreInstance() && IsInstanceIgnored && !IsImageCommentsPresent())
                            canCapture = false;
                }

                return canCapture;
            }
        }

        private string instanceImgSrc;
        /// <summary>
        /// The setter raises SourceAsImage rather than ImageSource, because the bound image is the
        /// decoded bitmap.
        /// </summary>
        public string ImageSource
        {
            get
            {
                return instanceImgSrc;
            }
            set
            {
                instanceImgSrc = value;
                OnPropertyChanged("SourceAsImage");
            }
        }

        /// <summary>
        /// Backing field of ImageComments; writing it directly raises no notification, which is why
        /// the CurrentInstances setter announces ImageComments after InitializeVM.
        /// </summary>
        public string TempImageComments;

        public string ImageComments
        {
            get { return TempImageComments; }
            set
            {
                TempImageComments = value;
                OnPropertyChanged("ImageComments");
            }
        }

        private List<Instance> currentInstances;
        public List<Instance> CurrentInstances
        {
            get { return currentInstances; }
            set
            {
                InitializeVM(value);

                OnPropertyChanged("ImageComments");
                OnPropertyChanged("SourceAsImage");
                OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// With a null or empty list, CurrentInstanceReviewDetails, the image and the comments keep
        /// their previous values. Only ToolBarButtonCount is recomputed.
        /// </summary>
        private void InitializeVM(List<Instance> instances)
        {
            currentInstances = instances;

            // Generate the Review Details Comment List
            if (currentInstances != null)
            {
                foreach (var instance in currentInstances)
                {
                    foreach (var reviewDetailsData in instance.InstanceReviewDetails)
                    {
                        reviewDetailsData.GenerateCommentList(true);
                    }
                }
            }

            // With several instances, the entries shown are those of the first instance. When that
            // list is empty, a blank ReviewDetails is added so that index 0 exists for the lines
            // that follow.
            if (currentInstances != null && currentInstances.Count > 1)
            {
                foreach (var ins in currentInstances)
                {
                    CurrentInstanceReviewDetails = currentInstances[0].InstanceReviewDetails != null ? currentInstances[0].InstanceReviewDetails : new List<ReviewDetails>();
                    if (!(CurrentInstanceReviewDetails.Count > 0))
                        CurrentInstanceReviewDetails.Add(new ReviewDetails());
                }
                SelectedReviewDetailsIndex = 0;
                ImageSource = CurrentInstanceReviewDetails[0].capturedImageFilePath;
                TempImageComments = CurrentInstanceReviewDetails[0].m_capturedImageDispComments;
            }
            else if (currentInstances != null && currentInstances.Count == 1)
            {
                if (currentInstances[0].InstanceReviewDetails != null && currentInstances[0].InstanceReviewDetails.Count > 0)
                {
                    CurrentInstanceReviewDetails = currentInstances[0].InstanceReviewDetails != null ? currentInstances[0].InstanceReviewDetails : new List<ReviewDetails>();
                    ImageSource = CurrentInstanceReviewDetails[0].capturedImageFilePath;
                    TempImageComments = CurrentInstanceReviewDetails[0].m_capturedImageDispComments;
                }
            }

            ToolBarButtonCount = CurrentInstanceReviewDetails.Count;
        }

        /// <summary>
        /// Stops at the first entry whose captured comment list has any item.
        /// </summary>
        private bool IsImageCommentsPresent()
        {
            for (int i = 0; i < CurrentInstanceReviewDetails.Count; i++)
            {
                if (0 < CurrentInstanceReviewDetails[i].capturedImageCommentsList.Count())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Appends a blank entry and selects it. Clearing the image and comments through their
        /// properties notifies the view.
        /// </summary>
        public void AddNewReviewDetails()
        {
            CurrentInstanceReviewDetails.Add(new ReviewDetails());
            SelectedReviewDetailsIndex = CurrentInstanceReviewDetails.Count - 1;
            ImageSource = string.Empty;
            ImageComments = string.Empty;
            ToolBarButtonCount++;
        }

        /// <summary>
        /// The new index points at the entry that moved into the removed slot, or at the last
        /// entry. With three entries, removing index 2 selects 1 and removing index 0 selects 0.
        /// The image and comments are not reloaded here; SelectedDetails does that.
        /// </summary>
        public void RemoveReviewDetails(int index)
        {
            CurrentInstanceReviewDetails.RemoveAt(index);
            ToolBarButtonCount--;
            SelectedReviewDetailsIndex = Math.Min(index, CurrentInstanceReviewDetails.Count - 1);
        }

        /// <summary>
        /// selectedIndex must be within the list, or the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SelectedDetails(int selectedIndex)
        {
            SelectedReviewDetailsIndex = selectedIndex;
            ImageSource = CurrentInstanceReviewDetails[selectedIndex].capturedImageFilePath;
            ImageComments = CurrentInstanceReviewDetails[selectedIndex].m_capturedImageDispComments;
        }
    }
}
