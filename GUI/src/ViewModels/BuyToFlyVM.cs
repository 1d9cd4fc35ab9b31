using System;
using GUI.Interface;
using System.Windows;
using GUI.HelperClasses;
using GuiFramework.RefDefinitions;

namespace GUI.ViewModels
{
    /// <summary>
    /// Class that handles the execution logic for BuyToFly Widget in Analysis Workplace
    /// </summary>
    class BuyToFlyVM : BaseWidgetControlVM
    {
      /// <summary>
      /// Constructor to initialize buytofly ratio
      /// </summary>
        public BuyToFlyVM()
            : base()
        {
            BuyToFlyRatioValue = 0;            
            UnanalyzedButtonVisbility = false;
        }

        //Member Variables
        decimal BuyToFlyRatioValue;
        public string indicatorcolor;



        /// <summary>
        /// Indicator color of Buy To Fly widget
        /// </summary>
        public string IndicatorColor
        {
            get
            {
                return indicatorcolor;
            }
            // Raising the change for UnanalyzedButtonVisbility here makes the button visibility
            // re-read each time the colour is set. That happens on every read of BuyToFlyRatio.
            private set
            {
                indicatorcolor = value;
                NotifyPropertyChanged("IndicatorColor");
                NotifyPropertyChanged("UnanalyzedButtonVisbility");
            }
        }
        /// <summary>
        /// Buy To Fly Ratio Property of Buy To Fly widget
        /// </summary>
        public string BuyToFlyRatio
        {
            get
            {
                // Each read starts again from zero and Gray, so stale values never carry over.
                BuyToFlyRatioValue = 0;
                IndicatorColor = "Gray";
                HelperClasses.GuiDataModel Model = null;
                GUIApp myApp = GUIApp.GetGuiAppInstance();

                if (myApp != null)
                    Model = myApp.GetDataModel(DocID) as HelperClasses.GuiDataModel;

                // A missing model, or an actual or recommended value within
                // FloatValCompareTolerance of zero, shows "0" in Gray.
                if (Model == null)
                    return BuyToFlyRatioValue.ToString();

                else if (Math.Abs(Model.BuyToFlyActualValue - 0) < Constants.FloatValCompareTolerance || Math.Abs(Model.BuyToFlyRecomndValue - 0) < Constants.FloatValCompareTolerance)
                    return BuyToFlyRatioValue.ToString();
                else
                {
                    // The displayed figure is the recommended value rounded to a whole number with
                    // halves away from zero, for example 42.5 gives 43.
                    BuyToFlyRatioValue = (decimal)Model.BuyToFlyRecomndValue;
                    BuyToFlyRatioValue = decimal.Round(BuyToFlyRatioValue, 0, MidpointRounding.AwayFromZero);
                    // Red with a "+" prefix when actual is below recommended, e.g. actual 30 and
                    // recommended 42.5 give "+43%". Otherwise the result is Green with no prefix.
                    IndicatorColor = "Red";
                    if (Model.BuyToFlyActualValue < Model.BuyToFlyRecomndValue)
                        return "+" + BuyToFlyRatioValue.ToString() + "%";
                    else
                    {
                        IndicatorColor = "Green";
                        return BuyToFlyRatioValue.ToString() + "%";
                    }

                }
            }
        }
        /// <summary>
        /// Whether Unanalyzed button is need to be visible or not
        /// </summary>
        public bool UnanalyzedButtonVisbility
        {
            get
            {
                GUIApp myApp = GUIApp.GetGuiAppInstance();
                HelperClasses.GuiDataModel model = myApp.GetDataModel(DocID) as HelperClasses.GuiDataModel;

                if (model != null)
                {
                    return model.UnanalyzedFacesAvailable;
                }

                return false;
            }
            // Assignments are ignored. The getter always reads UnanalyzedFacesAvailable from the
            // data model.
            set
            {
            }
        }

        #region Member Functions
        /// <summary>
        /// To perform Cleanup Operations on closure of document
        /// </summary>
        public override void Cleanup()
        {
        }
        /// <summary>
        /// Unused Function to process Data on any CAD events
        /// </summary>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
        }

        #endregion
    }

}
