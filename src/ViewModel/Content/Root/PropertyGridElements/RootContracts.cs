/*
 * Root-level contracts: an interactive-control change event, a plan link data element and a setter
 * for a sample dimension.
 */
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    /// <summary>
    /// Because of params, callers can pass properties one by one or as an array, including none at
    /// all.
    /// </summary>
    public delegate void ChangeInteractiveControlEvent(params InteractiveControlProperty[] changeParams);

    public interface IPlanLinkPropertyDataElem : IimosData
    {
        int PollTime { get; set; }
        string Name { get; set; }
        string LCDate { get; set; }
        int CreateFolderStruct { get; set; }
        int UseFavoritesList { get; set; }
    }

    public interface ISetSampDimAble
    {
        void SetSampDim(float length);
    }
}
