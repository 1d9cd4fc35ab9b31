/*
 * Holds one server request's details and turns its status text into display values for a WPF view.
 * Setting RequestStatus raises change notifications for RequestStatus and for the five computed
 * properties that read it, which are underline, foreground, cursor, tooltip and running
 * visibility. A bound row therefore restyles all of them in one step. RequestID also keeps an
 * integer copy in RequestIDNumber, and ModelPLMRevision replaces missing values with "-". Both
 * constructors assign through the property setters, so this parsing and replacement run on every
 * value they store.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
namespace GUI {
    public class DFXServerResponseData : INotifyPropertyChanged {
        private string requestID;
        private string requestStatus;
        private string modelPLMRevision;
        private string rulesExecuted;
        private string rulesExecutedProgress;      
        public event PropertyChangedEventHandler PropertyChanged;     
        public nuint DocID { get; private set; }
        public string RequestID {
            get {
                return requestID;
            }
            set {
                // The raw text is stored before parsing. Null or empty text gives RequestIDNumber
                // 0, and "42" gives 42. Text that is not an integer makes int.Parse throw, and by
                // then requestID already holds the new text.
                requestID = value;
                if (value != null && value != "")
                    RequestIDNumber = int.Parse(value);
                else
                    RequestIDNumber = 0;
            }
        }
        /// <summary>
        /// This changes only through the RequestID setter.
        /// </summary>
        public int RequestIDNumber { get; private set; }
        public string ModelName { get; set; } 
        public string InputProcess { get; set; }
        public string RuleConfigFilePath { get; set; }
        public bool IsGenerateXMLReport { get; set; }
        public bool IsGenerateExcelReport { get; set; }
        public bool IsGenerate2DPDFReport { get; set; }
        public bool IsPushDataToAnalytics { get; set; }
        public string ParentDirectory { get; set; }
        public string RequestStatus {
            get {
                return requestStatus;
            }
            set {
                requestStatus = value;               
                // The computed properties have no setters, so these notifications are the only way
                // a binding learns that they changed. Without them the row would keep its old
                // colour, cursor and tooltip.
                if (PropertyChanged != null) {
                    PropertyChanged(this, new PropertyChangedEventArgs("RequestStatus"));
                    PropertyChanged(this, new PropertyChangedEventArgs("RequestStatusUnderline"));
                    PropertyChanged(this, new PropertyChangedEventArgs("RequestStatusForeground"));
                    PropertyChanged(this, new PropertyChangedEventArgs("RequestStatusCursor"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ImportToolTip"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsRunningRequest"));
                }
            }
        }
        public string RequestStatusInfo { get; set; }       
        public string TotalAnalysisTime { get; set; }
        public string RequestedDate { get; set; }
        public string RequestedTime { get; set; }
        public string RequestScheduledTime { get; set; }
        public string UserName { get; set; }
        public string ModelPLMRevision {
            get {
                return modelPLMRevision;
            }
            set {
            // Null, empty or "*" is stored as "-". For example, "" becomes "-" and "B" stays "B".
            modelPLMRevision = (string.IsNullOrEmpty(value) || value == "*") ? "-" : value;
            }
        }
        public string RulesExecuted {
            get {
                return rulesExecuted;
            }
            set {
                rulesExecuted = value;
            }
        }
        /// <summary>
        /// Neither RulesExecuted nor RulesExecutedProgress raises a change notification, so a bound
        /// view only shows new values when it reads them again.
        /// </summary>
        public string RulesExecutedProgress {
            get {
                return rulesExecutedProgress;
            }
            set {
                rulesExecutedProgress = value;                
            }
        }
        public string ImportLink { get; set; }      
        /// <summary>
        /// No handler can be attached yet, so setting RequestStatus here notifies no one. RequestID
        /// "" leaves RequestIDNumber at 0, and ModelPLMRevision "" becomes "-".
        /// </summary>
        public DFXServerResponseData() {
            this.RequestID = "";
            this.ModelName = "";
            this.InputProcess = "";
            this.RuleConfigFilePath = "";
            this.IsGenerateXMLReport = false;
            this.IsGenerate2DPDFReport = false;
            this.IsGenerateExcelReport = false;
            this.IsPushDataToAnalytics = false;
            this.ParentDirectory = "";
            this.RequestStatus = "";
            this.RequestStatusInfo = "";
            this.TotalAnalysisTime = "";
            this.RequestedDate = "";
            this.RequestedTime = "";
            this.RequestScheduledTime = "";
            this.UserName = "";
            this.ImportLink = "";
            this.ModelPLMRevision = "";
            this.RulesExecuted = "";
        }

        /// <summary>
        /// The copy reads newData.requestStatus directly, and a null newData throws. DocID,
        /// IsSelected and RulesExecutedProgress are not copied and keep their defaults.
        /// </summary>
        public DFXServerResponseData(DFXServerResponseData newData) {
            this.RequestID = newData.RequestID;
            this.ModelName = newData.ModelName;
            this.InputProcess = newData.InputProcess;
            this.RuleConfigFilePath = newData.RuleConfigFilePath;
            this.IsGenerateXMLReport = newData.IsGenerateXMLReport;
            this.IsGenerate2DPDFReport = newData.IsGenerate2DPDFReport;
            this.IsGenerateExcelReport = newData.IsGenerateExcelReport;
            this.IsPushDataToAnalytics = newData.IsPushDataToAnalytics;
            this.ParentDirectory = newData.ParentDirectory;
            this.RequestStatus = newData.requestStatus;
            this.RequestStatusInfo = newData.RequestStatusInfo;
            this.TotalAnalysisTime = newData.TotalAnalysisTime;
            this.RequestedDate = newData.RequestedDate;
            this.RequestedTime = newData.RequestedTime;
            this.RequestScheduledTime = newData.RequestScheduledTime;
            this.UserName = newData.UserName;
            this.ImportLink = newData.ImportLink;
            this.ModelPLMRevision = newData.ModelPLMRevision;
            this.RulesExecuted = newData.RulesExecuted;
        }

        public TextDecorationCollection RequestStatusUnderline {
            get {
                // The comparison is exact and case-sensitive, as in the other status properties. A
                // successful request gets the underline decoration added twice, and any other
                // status gets null, meaning no decoration.
                if (requestStatus == "Successful") {
                    return new TextDecorationCollection(TextDecorations.Underline.Concat(TextDecorations.Underline));
                } else
                    return null;
            }
        }
        public Brush RequestStatusForeground {
            get {

                // Successful is blue, Failed is red, and every other status, including an empty
                // one, is black.
                if (requestStatus == "Successful")
                    return Brushes.Blue;
                else if (requestStatus == "Failed")
                    return Brushes.Red;
                else
                    return Brushes.Black;
            }
        }
        public Cursor RequestStatusCursor {
            get {

                // Only the "Successful" status gets the hand cursor.
                if (requestStatus == "Successful")
                    return Cursors.Hand;
                else
                    return Cursors.Arrow;
            }
        }
        public string ImportToolTip {
            get {
                // Failed, Restarted, Cancelled and Running show RequestStatusInfo. Changing
                // RequestStatusInfo raises no notification, so set it before RequestStatus for the
                // tooltip to pick it up. Unknown statuses give an empty tooltip.
                if (requestStatus == "Successful")
                    return "Import Result";
                else if (requestStatus == "Failed")
                    return RequestStatusInfo;
                else if (requestStatus == "Restarted")
                    return RequestStatusInfo;
                else if (requestStatus == "Stopped")
                    return "DFX Server Administrator has “Stopped” the “Running” request. Admin can “Restart” it, please contact DFX administrator to “Restart” it.";
                else if (requestStatus == "Paused")
                    return "DFX Server Administrator has “Paused” the “Queued” request. Please contact the DFX administrator to “Resume” it.";
                else if (requestStatus == "Cancelled")
                    return RequestStatusInfo;
                else if (requestStatus == "Cancelled (Admin)")
                    return "DFX Server Administrator has Cancelled the request";
                else if (requestStatus == "Running")
                    return RequestStatusInfo;
                else
                    return "";
            }
        } 
        private bool isSelected = false;
        /// <summary>
        /// Selection is independent of the status and raises only its own notification.
        /// </summary>
        public bool IsSelected {
            get {
                return isSelected;
            }
            set {
                isSelected = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }
        /// <summary>
        /// Collapsed takes up no layout space, so the element bound to this shows only while the
        /// status is exactly "Running".
        /// </summary>
        public Visibility IsRunningRequest {
            get {
                if (requestStatus == "Running")
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            } 
        }
    }
}
