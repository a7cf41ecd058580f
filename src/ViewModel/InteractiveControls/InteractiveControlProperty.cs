/*
 * Key/value pair passed between interactive controls and their owners; the value is untyped.
 */
using System;
using System.Linq.Expressions;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class InteractiveControlProperty
    {
        public string Key { get; set; }

        public Object Value { get; set; }
    }
}
