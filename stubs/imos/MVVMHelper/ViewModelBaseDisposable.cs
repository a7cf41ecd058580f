// Stand-in for imos.MVVMHelper.ViewModelBaseDisposable: a view model with an Initialize/Deinitialize life cycle that Dispose ends.
using System;
using System.Collections.Generic;

namespace imos.MVVMHelper
{
    public abstract class ViewModelBaseDisposable : ViewModelBase, IDisposable
    {
        private bool _disposed;

        /// <summary>The commands this view model created; Dispose lets go of them.</summary>
        protected IList<RelayCommand> Commands { get; } = new List<RelayCommand>();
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
            Commands.Clear();
            GC.SuppressFinalize(this);
        }
    }
}
