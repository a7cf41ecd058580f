// Stand-in for imos.MVVMHelper.ViewModelBaseDisposable: a view model with an Initialize/Deinitialize life cycle that Dispose ends.
using System;

namespace imos.MVVMHelper
{
    public abstract class ViewModelBaseDisposable : ViewModelBase, IDisposable
    {
        private bool _disposed;
        private string _saveAsName;

        /// <summary>The name under which "save as" stores the data.</summary>
        public virtual string SaveAsName
        {
            get { return _saveAsName; }
            set { SetProperty(ref _saveAsName, value); }
        }

        /// <summary>Called by the subclasses when they are ready, e.g. at the end of their constructor.</summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>Called once by Dispose.</summary>
        protected virtual void Deinitialize()
        {
        }

        public virtual void RegisterMessages()
        {
        }

        public virtual void UnregisterMessages()
        {
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            Deinitialize();
            GC.SuppressFinalize(this);
        }
    }
}
