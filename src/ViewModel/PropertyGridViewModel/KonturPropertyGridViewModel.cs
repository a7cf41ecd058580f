using System;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{

    public class SectionEventArgs : EventArgs
    {
        public int Num { get; set; }
    }

    public class KonturPropertyGridViewModel : GroupPropertyViewModel
    {
        private IContelem _contelem;
        private ElementManagerControl.HelperClassen.IimosDataList _dataList;

        private SectionEventArgs _eventArgs;

        public bool Updating { get; set; }
        
        public int Num{ get; private set; }

        /// <summary>
        /// GenPainter ViewModel&Model
        /// </summary>
        public ImosGenPainterControlViewModel ImosGenPainterControl { get; set; }

        #region Events

        /// <summary>
        /// On Elements numbering or (un-)selection
        /// </summary>
        public event EventHandler OnSelectedSection;

        /// <summary>
        /// On Linear Division user click
        /// to open LinearDivisionEditor
        /// </summary>
        public event EventHandler OnLinearDivisionClick; 
        
        /// <summary>
        /// On any previous viewmodel needed update
        /// </summary>
        public event EventHandler OnRefresh;

        /// <summary>
        /// On Ok button user click
        /// to collect user enterred values
        /// into contour data
        /// </summary>
        public event EventHandler OnCollectOldValues;

        #endregion // Events

        public IimosDataList DataList
        {
            get { return _dataList; }
            set { _dataList = value; }
        }

        public IContelem Contelem
        {
            get { return _contelem; }
            set
            {
                _contelem = value;
            }
        }

        public KonturPropertyGridViewModel(IContelem contelem, int number)
        {
            this._eventArgs = new SectionEventArgs();
            this._contelem = contelem;
            this.Num = number;

            // This starts as null, so GetContourElementData returns false until a GenPainter view
            // model is assigned.
            ImosGenPainterControl = null;

            // If no IimosDataList is registered, TryResolve leaves _dataList without a resolved
            // instance. The DataList setter can supply one later.
            imos.MVVMHelper.ServiceLocator.TryResolve<ElementManagerControl.HelperClassen.IimosDataList>(out _dataList);
        }

        #region Dispose
        /// <summary>
        /// Called wenn das ViewModel nicht mehr benötigt wird
        /// und von der Garbage Collection aufgeräumt wird.
        /// </summary>
        protected override void Deinitialize()
        {
            if (this._eventArgs != null)
            {
                this._eventArgs = null;
            }

            // Clearing the handlers drops the references to subscribers, so listeners are not kept
            // alive by this view model after Deinitialize.
            OnSelectedSection = null;
            OnLinearDivisionClick = null;
            OnRefresh = null;
            OnCollectOldValues = null;

            base.Deinitialize();
        }
        #endregion // Dispose

        public bool GetContourElementData(out double startX, out double startY, out double endX, out double endY, out double bulge)
        {
            bool result = false;
            if(ImosGenPainterControl != null
                && ImosGenPainterControl.DrawingViewModel != null          
                && ImosGenPainterControl.DrawingViewModel.DrawingModel != null)
            {
                // The model looks up the segment by this.Num, so Num must match the element's
                // index in the drawing model. The out values and the result come straight from the
                // model.
                result = ImosGenPainterControl.DrawingViewModel.DrawingModel.GetContourElementData(out startX, out startY, out endX, out endY, out bulge, this.Num);
            }
            else
            {
                // Without the full GenPainter chain every value is 0.0 and the result is false.
                // Callers must check the return value, because a zero segment is also a valid
                // reading.
                startX = startY = endX = endY = bulge = 0.0;
            }
            // The values are logged after either branch, so the zero fallback shows up in the
            // debug log too.
            imosLogging.Log(CoderE.General, SeverityE.Debug, $"GetContourElementData({startX},{startY},{endX},{endY},{bulge},{this.Num}) => {result}");
            return result;
        }

        /// <summary>
        /// Emits OnSelectedSection Event with 
        /// EvenArgs containing Section Num property
        /// </summary>
        #region UpdateNum
        public void UpdateNum()
        {
            // Nothing is raised while no handler is attached. The same args instance is reused for
            // every call, so Num is overwritten on each raise and handlers should not keep the
            // instance past their call.
            if (OnSelectedSection != null)
            {
                this._eventArgs.Num = this.Num;
                OnSelectedSection.Invoke(null, this._eventArgs);
            }
        }
        #endregion // UpdateNum

        /// <summary>
        /// Sends refreshInteractiveControl message
        /// </summary>
        #region RefreshInteractiveControl
        protected void RefreshInteractiveControl(bool resetProperties)
        {
            // The resetProperties argument is not passed into the message. The same refresh
            // message is sent whatever its value.
            IRefreshInteractiveControlMessage message = new RefreshInteractiveControlMessage();
            _messageBroker.TryReceive(message);
        }
        #endregion // RefreshInteractiveControl

        /// <summary>
        /// Raises OnLinearDivisionClick with the
        /// chosen linearDivision as sender
        /// </summary>
        public void LinearDivisionClick(FavoriteEditableComboBoxPropertyViewModel linearDivision)
        {
            if (OnLinearDivisionClick != null)
            {
                // The chosen combo box view model is passed as the sender, and the event args are
                // null. Handlers must read the selection from the sender.
                OnLinearDivisionClick.Invoke(linearDivision, null);
            }
        }

        /// <summary>
        /// Ok button click event;
        /// </summary>
        public void UpdateOldValues()
        {
            //obtains user defined values
            if (OnCollectOldValues != null)
            {
                // Both the sender and the args are null, so handlers get no data from the event
                // itself.
                OnCollectOldValues.Invoke(null, null);
            }
        }

        /// <summary>
        /// Raises OnRefresh unless an update is in progress
        /// </summary>
        public void UpdateKonturen()
        {
            // The Updating flag suppresses refreshes while values are being written. Set it before
            // a batch of changes and clear it afterwards, or listeners may refresh against
            // half-updated data.
            if (OnRefresh != null && !this.Updating)
            {
                OnRefresh.Invoke(null, null);
            }
        }
    }
}
