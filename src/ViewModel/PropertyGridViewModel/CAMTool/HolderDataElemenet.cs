/*
 * View model for three holder dimension strings: width, height and arc width. Each setter stores
 * the text, raises OnDataElementChange at once, then queues RefreshAllFields on the UI dispatcher.
 * That refresh turns any null or empty dimension into "0" and raises PropertyChanged for all
 * three, so bound fields redraw together.
 */
using imos.MVVMHelper;
using System;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMTool
{
  public class HolderDataElemenet : ViewModelBase
  {
    private string _width = string.Empty;
    private string _height = string.Empty;
    private string _arcWidth = string.Empty;

    public event EventHandler OnDataElementChange;

    public string Width
    {
      get { return _width; }

      set
      {
        _width = value;
        if (OnDataElementChange != null)
          OnDataElementChange(this, EventArgs.Empty);
        UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
        {
          // This code is called on the dispatcher thread
          RefreshAllFields();
        }));
      }
    }

    public string Height
    {
      get { return _height; }

      set
      {
        _height = value;
        if (OnDataElementChange != null)
          OnDataElementChange(this, EventArgs.Empty);
        UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
        {
          // This code is called on the dispatcher thread
          RefreshAllFields();
        }));
      }
    }
    public string ArcWidth
    {
      get { return _arcWidth; }

      set
      {
        _arcWidth = value;
        if (OnDataElementChange != null)
          OnDataElementChange(this, EventArgs.Empty);
        UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
        {
          // This code is called on the dispatcher thread
          RefreshAllFields();
        }));
      }
    }

    /// <summary>
    /// Writes the backing fields directly, so the "0" substitution raises no OnDataElementChange.
    /// Example: setting Width to "" notifies listeners while Width is still empty; once the queued
    /// refresh runs, Width reads "0".
    /// </summary>
    private void RefreshAllFields()
    {
      if (string.IsNullOrEmpty(_height))
      {
        _height = "0";
      }

      if (string.IsNullOrEmpty(_arcWidth))
      {
        _arcWidth = "0";
      }

      if (string.IsNullOrEmpty(_width))
      {
        _width = "0";
      }

      OnPropertyChanged(() => Width);
      OnPropertyChanged(() => Height);
      OnPropertyChanged(() => ArcWidth);
    }

    /// <summary>
    /// True only while all three are null or empty; after any queued refresh has run they hold at
    /// least "0", so this returns false.
    /// </summary>
    public bool IsAttrEmpty()
    {
      if (string.IsNullOrEmpty(_width)
          && string.IsNullOrEmpty(_height)
          && string.IsNullOrEmpty(_arcWidth))
      {
        return true;
      }

      return false;
    }

  }
}
