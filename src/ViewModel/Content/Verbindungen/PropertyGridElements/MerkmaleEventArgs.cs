/*
 * Event data naming one attribute by name, key and index, with the name doubling as the object's
 * display text.
 */
using System;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements {
    public class MerkmaleEventArgs : EventArgs {
        public string AttributeName {
            get;
            set;
        }

        public string AttributeKey {
            get;
            set;
        }

        public int AttributeIndex {
            get;
            set;
        }

        public MerkmaleEventArgs() {
            // Starting at -1 rather than 0 keeps an unset index apart from the first position.
            AttributeIndex = -1;
            AttributeName = string.Empty;
            AttributeKey = string.Empty;
        }

        public override string ToString() {
            // Returns an empty string until AttributeName is set.
            return AttributeName;
        }
    }
}
