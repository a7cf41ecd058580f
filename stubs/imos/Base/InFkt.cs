// Stand-in for imos.Base.InFkt: marks a scope; the flag is set on creation and reset on Dispose.
using System;

namespace imos.Base
{
    public sealed class InFkt : IDisposable
    {
        private Action _leave;

        public InFkt(Action<bool> setFlag) : this(() => setFlag(true), () => setFlag(false))
        {
        }

        public InFkt(Action enter, Action leave)
        {
            _leave = leave;
            enter?.Invoke();
        }

        public void Dispose()
        {
            Action leave = _leave;
            _leave = null;
            leave?.Invoke();
        }
    }
}
