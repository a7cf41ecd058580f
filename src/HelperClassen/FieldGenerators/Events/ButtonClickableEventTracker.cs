/*
 * Remembers every handler attached to an IButtonClickable's OnButtonClick, so they can later be
 * detached for one object or for all objects at once without the caller keeping the handlers.
 */
using System;
using System.Collections.Generic;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.HelperClassen.FieldGenerators.Events
{
    public class ButtonClickableEventTracker
    {
        /// <summary>
        /// Per object, handlers in attach order; a handler registered twice is subscribed and
        /// listed twice, so unregistering removes both.
        /// </summary>
        private Dictionary<IButtonClickable, List<EventHandler>> _mapping =
            new Dictionary<IButtonClickable, List<EventHandler>>();

        public void Register(IButtonClickable obj, EventHandler handler)
        {
            obj.OnButtonClick += handler;

            if (!_mapping.ContainsKey(obj))
            {
                _mapping[obj] = new List<EventHandler>();
            }

            _mapping[obj].Add(handler);
        }

        public void UnregisterAll(IButtonClickable obj)
        {
            if (_mapping.ContainsKey(obj))
            {
                foreach (var handler in _mapping[obj])
                {
                    obj.OnButtonClick -= handler;
                }
                _mapping.Remove(obj);
            }
        }

        public void UnregisterAll()
        {
            foreach (var mapping in _mapping)
            {
                foreach (var handler in _mapping[mapping.Key])
                {
                    mapping.Key.OnButtonClick -= handler;
                }
            }

            // Cleared after the loop rather than removed per entry, because changing a Dictionary
            // while enumerating it throws.
            _mapping.Clear();
        }
    }
}
