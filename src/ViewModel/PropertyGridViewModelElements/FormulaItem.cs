/*
 * Holds one entry of the formula list, with a name, a description and a flag for whether it is a
 * function, which picks the icon shown for it.
 */
using System.Windows.Media;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{

    public class FormulaItem
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Function { get; set; }

        /// <summary>
        /// The parameterless form leaves both strings null and Function false.
        /// </summary>
        public FormulaItem() { }
        public FormulaItem(bool function, string name, string description)
        {
            this.Name = name;
            this.Function = function;
            this.Description = description;
        }

        /// <summary>
        /// Built on every read rather than cached, picking the function icon when Function is true
        /// and the constant icon otherwise.
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                ImageSource iconName = null;
                if (Function == true)
                {
                    iconName = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_FXFUNCTIONS_16);
                }
                else
                {
                    iconName = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_FXCONSTANT_16);
                }
                return iconName;
            }
        }
    }
}
