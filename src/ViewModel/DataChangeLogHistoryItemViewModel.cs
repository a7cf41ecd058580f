/*
 * Wraps one IDataChangeLog entry as a row of the change-history list, exposing its date, event
 * type, user and text as bindable strings. When no entry is held, every getter returns an empty
 * string and every setter does nothing. The constructor leaves the entry unset when it receives
 * null. Event types map to translated labels kept in static fields, which the first constructed
 * instance fills and later instances reuse. The event-type setter compares against those same
 * cached strings, so a label read from the getter maps back to the enum value it came from.
 */
using System;
using imos.Base;
using imos.Data;
using imos.Data.Model;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel
{
  public class DataChangeLogHistoryItemViewModel : ViewModelBaseTranslate
  {
    # region Private fields

    /// <summary>
    /// Stays null if the constructor's check fails; every property guards on it.
    /// </summary>
    private IDataChangeLog _dataChangeLogItem = null;

    #endregion

    #region Public properties

    public IDataChangeLog DataChangeLogItem
    {
      get { return _dataChangeLogItem; }
    }

    #endregion

    #region View-Element properties

    public string EventDateString
    {
      get
      {
        string result = string.Empty;

        if (_dataChangeLogItem != null)
        {
          // "G" is the general date/time pattern of the current culture: short date followed by
          // long time.
          result = _dataChangeLogItem.EventDate.ToString("G");
        }

        return result;
      }
      set
      {
        if (_dataChangeLogItem != null)
        {
          DateTime buffer;
          // Parsed with the current culture, matching the "G" output. Text that fails to parse is
          // ignored, and the stored date is kept.
          if (DateTime.TryParse(value, out buffer))
          {
            _dataChangeLogItem.EventDate = buffer;
          }
        }
      }
    }

    /// <summary>
    /// Translated labels shared by all instances. They are filled once in the constructor and read
    /// by EventTypeString in both directions.
    /// </summary>
    protected static string _eventTypeString_INSERT = null;
    protected static string _eventTypeString_UPDATE = null;
    protected static string _eventTypeString_DELETE = null;
    protected static string _eventTypeString_INSERT_FAVORITE = null;
    protected static string _eventTypeString_UPDATE_FAVORITE = null;
    protected static string _eventTypeString_DELETE_FAVORITE = null;
    public string EventTypeString
    {
      get
      {
        string result = string.Empty;

        if (_dataChangeLogItem != null)
        {
          // Enum values without a case here, such as UNDEFINED, yield an empty string.
          switch (_dataChangeLogItem.InternalEventType)
          {
            case DATACHANGELOG_EVENT_TYPE.INSERT:
              result = _eventTypeString_INSERT;
              break;

            case DATACHANGELOG_EVENT_TYPE.UPDATE:
              result = _eventTypeString_UPDATE;
              break;

            case DATACHANGELOG_EVENT_TYPE.DELETE:
              result = _eventTypeString_DELETE;
              break;

            case DATACHANGELOG_EVENT_TYPE.FAVORITE_INSERT:
              result = _eventTypeString_INSERT_FAVORITE;
              break;

            case DATACHANGELOG_EVENT_TYPE.FAVORITE_UPDATE:
              result = _eventTypeString_UPDATE_FAVORITE;
              break;

            case DATACHANGELOG_EVENT_TYPE.FAVORITE_DELETE:
              result = _eventTypeString_DELETE_FAVORITE;
              break;
          }
        }

        return result;
      }
      set
      {
        if (_dataChangeLogItem != null)
        {
          // Labels are compared exactly against the cached translations; text matching none of
          // them sets UNDEFINED.
          if (value.Equals(_eventTypeString_INSERT))
          {
            _dataChangeLogItem.InternalEventType = DATACHANGELOG_EVENT_TYPE.INSERT;
          }
          else if (value.Equals(_eventTypeString_UPDATE))
          {
            _dataChangeLogItem.InternalEventType = DATACHANGELOG_EVENT_TYPE.UPDATE;
          }
          else if (value.Equals(_eventTypeString_DELETE))
          {
            _dataChangeLogItem.InternalEventType = DATACHANGELOG_EVENT_TYPE.DELETE;
          }
          else if (value.Equals(_eventTypeString_INSERT_FAVORITE))
          {
            _dataChangeLogItem.InternalEventType = DATACHANGELOG_EVENT_TYPE.FAVORITE_INSERT;
          }
          else if (value.Equals(_eventTypeString_UPDATE_FAVORITE))
          {
            _dataChangeLogItem.InternalEventType = DATACHANGELOG_EVENT_TYPE.FAVORITE_UPDATE;
          }
          else if (value.Equals(_eventTypeString_DELETE_FAVORITE))
          {
            _dataChangeLogItem.InternalEventType = DATACHANGELOG_EVENT_TYPE.FAVORITE_DELETE;
          }
          else
          {
            _dataChangeLogItem.InternalEventType = DATACHANGELOG_EVENT_TYPE.UNDEFINED;
          }
        }
      }
    }

    public string ImosUser
    {
      get
      {
        string result = string.Empty;

        if (_dataChangeLogItem != null)
        {
          result = _dataChangeLogItem.ImosUser;
        }

        return result;
      }
      set
      {
        if (_dataChangeLogItem != null)
        {
          _dataChangeLogItem.ImosUser = value;
        }
      }
    }

    public string Text
    {
      get
      {
        string result = string.Empty;

        if (_dataChangeLogItem != null)
        {
          result = _dataChangeLogItem.Text;
        }

        return result;
      }
      set
      {
        if (_dataChangeLogItem != null)
        {
          _dataChangeLogItem.Text = value;
        }
      }
    }

    #endregion

    #region Constructor

    public DataChangeLogHistoryItemViewModel(IDataChangeLog dataChangeLogItem)
    {
      // Each label is translated only while its static field is still null, so only the first
      // instance performs the lookups.
      if (_eventTypeString_INSERT == null)
      {
        _eventTypeString_INSERT = Translate(11647, "Neuanlage");
      }

      if (_eventTypeString_UPDATE == null)
      {
        _eventTypeString_UPDATE = Translate(11648, "Änderung");
      }

      if (_eventTypeString_DELETE == null)
      {
        _eventTypeString_DELETE = Translate(11649, "Löschung");
      }

      if (_eventTypeString_INSERT_FAVORITE == null)
      {
        _eventTypeString_INSERT_FAVORITE = Translate(11677, "Neuanlage des Favoriten");
      }

      if (_eventTypeString_UPDATE_FAVORITE == null)
      {
        _eventTypeString_UPDATE_FAVORITE = Translate(11678, "Änderung des Favoriten");
      }

      if (_eventTypeString_DELETE_FAVORITE == null)
      {
        _eventTypeString_DELETE_FAVORITE = Translate(11679, "Löschung des Favoriten");
      }

      // CheckBool is given the non-null condition with Fatal severity. The entry is stored only
      // when the check passes; otherwise every property falls back to its empty behaviour.
      if (imosLogging.CheckBool(dataChangeLogItem != null, CoderE.ElementManagerControl,
        SeverityE.Fatal, @"DataChangeLogHistoryItemViewModel(IDataChangeLog): Parameter ""dataChangeLogItem"" == null!"))
      {
        _dataChangeLogItem = dataChangeLogItem;
      }
    }

    #endregion
  }
}
