namespace ElementManagerControl.Services.HistoryTree
{
    using System;
    using ViewModel.Constraints;

    /// <summary>
    /// Passes history tree accept and cancel requests on to callbacks that can be set. Each request
    /// is a no-op when its callback is not set.
    /// </summary>
    public class HistoryTreeCallbackHandler : IHistoryTreeAble
    {

        /// <summary>
        /// Gets or sets the accept callback. If this value is NOT NULL than ist will be invoked do validate value which was tryed to 
        /// save to the history user input and will only be saved if the value was true thus valided of something equivalent
        /// </summary>
        /// <value>
        /// The accept callback.
        /// </value>
        public Predicate<string> AcceptCallback { get; set; }

        public Action CancelCallback { get; set; }

        public bool HistoryTreeAccept(string value)
        {
            // With no accept callback set, every value is accepted.
            var retVal = true;
            if (AcceptCallback != null)
            {
                retVal = AcceptCallback(value);
            }

            return retVal;
        }

        public void HistoryTreeCancel()
        {
            // Does nothing when no cancel callback is set.
            if (CancelCallback != null)
            {
                CancelCallback();
            }
        }
    }
}
