/*
 * Decides, each time a cell of the variable tree list starts editing, whether the edit may go
 * ahead. The decision is based on the cell's column UniqueName and its
 * VariableDialogImosFolderItem row. The special-value column is always editable. The ArticleWert
 * and OrderWert columns skip the user rights lookup; every other column first needs write rights.
 * Some columns then require unsaved master data to be saved through a prompt and a save message.
 * After that, the kind of dialog decides which columns are allowed. An allowed edit publishes a
 * focused message carrying the column's snap-in. Otherwise the edit is cancelled. When an edit
 * ends, a lost-focus message with no item is published.
 */
using ElementManagerControl.Dialogs.Variable.ViewModel;
using ElementManagerControl.Dialogs.Variable.ViewModel.FolderTree;
using ElementManagerControl.Dialogs.Variable.Services;
using imos.Base;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using imos.Translation;
using System;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.TreeListView;
using WPFFramework.HelperClassen;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel;

namespace ElementManagerControl.Dialogs.Variable.Behaviors
{
    public class ReadOnlyCellBehavior
    {
        /// <summary>
        /// Only a change to true on a RadTreeListView attaches an instance. False does nothing.
        /// </summary>
        public static readonly DependencyProperty IsEnabled =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(ReadOnlyCellBehavior),
                                                new PropertyMetadata(OnIsEnabledChanged));

        /// <summary>
        /// Both services are resolved on first use by the getters below and then cached.
        /// </summary>
        private IMSGFile _msgFile;
        private IMessageBroker _messageBrokerService;

        private readonly RadTreeListView _control;
        private readonly IImosUserRights _userRights;

        public IMSGFile MsgFile => _msgFile
                                    ?? (_msgFile = ServiceLocator.Resolve<IMSGFile>());
        public IMessageBroker MessageBrokerService => _messageBrokerService
                                                      ?? (_messageBrokerService = ServiceLocator.Resolve<IMessageBroker>());

        /// <summary>
        /// _userRights may stay null; then nothing is restricted when a permission lookup is
        /// needed.
        /// </summary>
        public ReadOnlyCellBehavior(RadTreeListView control)
        {
            _control = control;
            ServiceLocator.TryResolve(out _userRights);
        }

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabled);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabled, value);
        }

        #region private methods

        private static void OnIsEnabledChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj as RadTreeListView is RadTreeListView sourceControl && (bool)e.NewValue)
            {
                // The instance is not stored. It stays alive through its handlers on the control.
                ReadOnlyCellBehavior behavior = new ReadOnlyCellBehavior(sourceControl);
                behavior.Attach();
            }
        }

        private void Attach()
        {
            _control.Unloaded += _control_Unloaded;

            _control.BeginningEdit += _control_BeginningEdit;
            _control.CellEditEnded += _control_CellEditEnded;
        }

        private void _control_CellEditEnded(object sender, GridViewCellEditEndedEventArgs e)
        {
            // Nachdem die Änderung einer Zelle beendet worden deselect ich jedes üpdatefähige Element
            // damit es immer geupdatet wird wenn etwas änderung vorgenommen worden ist.
            // Es soll auch gehen wenn nur eine Ebene ohne Speichern will
            MessageBrokerService.TryReceive<IPropertyItemLostFocusMessage>(new PropertyItemLostFocusMessage() { FocusedItem = null });
        }

        private void _control_Unloaded(object sender, RoutedEventArgs e)
        {
            _control.Unloaded -= _control_Unloaded;
            // The one-shot Loaded handler attaches everything again, so handlers never pile up.
            _control.Loaded += _control_Loaded;

            _control.BeginningEdit -= _control_BeginningEdit;
            _control.CellEditEnded -= _control_CellEditEnded;
        }

        private void _control_Loaded(object sender, RoutedEventArgs e)
        {
            _control.Loaded -= _control_Loaded;
            Attach();
        }

        private void _control_BeginningEdit(object sender, GridViewBeginningEditRoutedEventArgs e)
        {

            // Für Spezialwertflag
            // Wenn Spezialvariable dann nur Mit SpecialwertFlag editierbar.
            bool enabled = false;
            // A row that is not a VariableDialogImosFolderItem skips every check below. enabled
            // stays false and the edit is cancelled.
            VariableDialogImosFolderItem dialogItem = (e.Cell.DataContext as VariableDialogImosFolderItem);
            // enabled2 holds the write right. It defaults to true, so columns that skip the rights
            // lookup are not blocked by it.
            bool enabled2 = true;
            // The special-value column bypasses the rights check, the save prompts and the
            // dialog-kind rules. It has no case in the switch below, so no focused message is sent
            // for it.
            if (dialogItem != null && e.Cell.Column.UniqueName == nameof(dialogItem.SpecValueString))
            {
                enabled = true;
            }

            // Für Read och Write durch den Benutzer
            if (!enabled && dialogItem != null)
            {
                // ArticleWert and OrderWert skip the rights lookup. They are controlled only by
                // the save prompt and the dialog kind further down.
                if ((e.Cell.Column.UniqueName != nameof(dialogItem.ArticleWert)) && (e.Cell.Column.UniqueName != nameof(dialogItem.OrderWert)))
                {
                    var usergui = _userRights?.GetGuiRights(dialogItem, null);
                    var currentstate = dialogItem.VariableModelService.GetState(dialogItem.Imos);
                    // A missing rights service or a null GUI-rights result counts as write
                    // allowed.
                    enabled2 = usergui?.HasFlag(ImosUserRights.GuiFunctionality.Write) ?? true;
                }
            }

            if (!enabled && dialogItem != null && enabled2)
            {
                // enabled3 becomes false only when pending changes block the edit and the user
                // does not save them.
                bool enabled3 = true;
                // -------------------------------------------------------------------
                // Spezialfall wenn ein änderungswunsch des Datensatzes besteht 
                // d.h. las Datensatz war ro dann ist er beim änderngungswunsch noch 
                // nicht gespeichert worden also erst abspeichern bevot die änderung 
                if ((e.Cell.Column.UniqueName == nameof(dialogItem.OrderWert) ||
                          e.Cell.Column.UniqueName == nameof(dialogItem.ArticleWert)) &&
                         (dialogItem.VariableModelService.IsChanged ||
                          dialogItem.WertesatzModelService.IsChanged))
                {
                    // Order or article values cannot be edited while variable or value-set data is
                    // unsaved. Only a Yes answer followed by a successful save lets the edit go
                    // on.
                    enabled3 = false;
                    // -------------------------------------------------------------------
                    // Stammdaten haben sich seit der letzten Speicherung geändert, daher müssen sie vor der Eingabe von Prozessdaten gespeichert werden.
                    string header = MsgFile.Translate(26279, "Stammdaten speichern");
                    string message = MsgFile.Translate(26280, "Sie haben Stammdaten geändert. Bevor sie Prozessdaten ändern müssen die Stammdaten gespeichert werden. Wollen sie speichern und Fortfahren?");
                    MessageBoxHelper messagebox = new MessageBoxHelper(header, message, MessageBoxImage.Question);

                    if (messagebox.ShowYesNoCancelBox() == MessageBoxResult.Yes)
                    {
                        var saveCommand = new VariableRibbonBarCommandMessage();
                        saveCommand.Command = RIBBON_BAR_COMMAND.SAVE;
                        MessageBrokerService.TryReceive<IVariableRibbonBarCommandMessage>(saveCommand);
                        // This reads the state again after the save request. If changes remain,
                        // the edit is still blocked.
                        enabled3 = !dialogItem.VariableDialogModelService.IsChanged && !dialogItem.WertesatzModelService.IsChanged;
                    }

                }
                // -------------------------------------------------------------------
                // Spezialfall wenn eine variable neu angelegt worden ist (insert im Tracker) 
                // dann darf die Zelle nicht editiert werden, da sonst die formationen zum Tracker nicht stimmen.
                else if ((e.Cell.Column.UniqueName == nameof(dialogItem.WertString) ||
                              e.Cell.Column.UniqueName == nameof(dialogItem.WertesatzString) ||
                              e.Cell.Column.UniqueName == nameof(dialogItem.Wertesatz2String)) &&
                             dialogItem.VariableModelService.IsChangedInsert)
                {
                    // For a variable that is still a pending insert, the Wert, Wertesatz and
                    // Wertesatz2 columns stay locked until a save clears IsChangedInsert.
                    enabled3 = false;
                    // -------------------------------------------------------------------
                    // Datensätze hinzugefügt. Namen und Typ möglicherweise nicht eindeutig, erst speichern
                    string header = MsgFile.Translate(26279, "Stammdaten speichern");
                    string message = MsgFile.Translate(26281, "Sie haben Variablen hinzugefügt und noch nicht gespeichert. Um den Werte ändern zu können, müssen die Stammdaten gespeichert werden, damit die Namen und Typen der Variablen festgelegt sind. Wollen sie speichern und Fortfahren?");
                    MessageBoxHelper messagebox = new MessageBoxHelper(header, message, MessageBoxImage.Question);

                    if (messagebox.ShowYesNoCancelBox() == MessageBoxResult.Yes)
                    {
                        var saveCommand = new VariableRibbonBarCommandMessage();
                        saveCommand.Command = RIBBON_BAR_COMMAND.SAVE;
                        MessageBrokerService.TryReceive<IVariableRibbonBarCommandMessage>(saveCommand);
                        enabled3 = !dialogItem.VariableModelService.IsChangedInsert;
                    }
                }

                // -------------------------------------------------------------------
                // Dialog ohne Artikel. 
                if (enabled3 && !dialogItem.VariableDialogModelService.IsArticleDialog)
                {
                    // -------------------------------------------------------------------
                    // Wert
                    if (e.Cell.Column.UniqueName == nameof(dialogItem.WertString) && dialogItem.Imos.Typ != (int)ImosVariableTypes.Dateiname)
                    {
                        // Wert is locked for Dateiname variables, which are edited through
                        // Wertesatz2 further down. For example, on a Dateiname row WertString is
                        // cancelled and Wertesatz2String is allowed.
                        enabled = true;
                    }
                    // -------------------------------------------------------------------
                    // Name/Type
                    else if ((e.Cell.Column.UniqueName == nameof(dialogItem.NameString) ||
                         e.Cell.Column.UniqueName == nameof(dialogItem.TypString)) &&
                         (dialogItem.VariableModelService.GetState(dialogItem.Imos) == EVariableTrackState.Insert))
                    {
                        // Name and type can be edited only while the variable is still in Insert
                        // state. Example: a user with write rights clicks NameString on an already
                        // saved variable. enabled2 and enabled3 are true, but the state is not
                        // Insert, so enabled stays false and the edit is cancelled.
                        enabled = true;
                    }
                    // -------------------------------------------------------------------
                    // Wertesatz
                    else if (e.Cell.Column.UniqueName == nameof(dialogItem.WertesatzString))
                    {
                        // Wertesatz, OrderWert, CategoryString and OptinfoString are editable in a
                        // non-article dialog with no further conditions.
                        enabled = true;
                    }
                    // -------------------------------------------------------------------
                    // Bemerkung OrderAuftrag
                    else if (e.Cell.Column.UniqueName == nameof(dialogItem.OrderWert))
                    {
                        enabled = true;
                    }
                    //-------------------------------------------------------------------
                    // Category
                    else if (e.Cell.Column.UniqueName == nameof(dialogItem.CategoryString))
                    {
                        enabled = true;
                    }
                    //-------------------------------------------------------------------
                    // Description OrderData
                    else if (e.Cell.Column.UniqueName == nameof(dialogItem.OptinfoString))
                    {
                        enabled = true;
                    }

                }
                // -------------------------------------------------------------------
                // Spezialfall lesender Dialog für einen Artikel. 
                else if (enabled3 && dialogItem.VariableDialogModelService.IsArticleDialog)
                {
                    // -------------------------------------------------------------------
                    // Artikel (nur beim Artikeldialog)
                    if (e.Cell.Column.UniqueName == nameof(dialogItem.ArticleWert))
                    {
                        // In an article dialog, ArticleWert is the only column this branch allows.
                        // The Dateiname rule below is the only other way to enable a column.
                        enabled = true;
                    }
                }

                // -------------------------------------------------------------------
                // Wertesatz2 (Datei)
                if (enabled3 && e.Cell.Column.UniqueName == nameof(dialogItem.Wertesatz2String) && dialogItem.Imos.Typ == (int)ImosVariableTypes.Dateiname)
                {
                    // This check sits outside both dialog branches, so it applies to article and
                    // non-article dialogs alike.
                    enabled = true;
                }
            }
            if (enabled)
            {
                // Publishes the snap-in that matches the column being edited. TypString can be
                // enabled above but has no case here, so it starts editing without a focused
                // message.
                switch (e.Cell.Column.UniqueName)
                {
                    // -------------------------------------------------------------------
                    // TextfeldReadOnly
                    // -------------------------------------------------------------------
                    // 1. Wert
                    case (nameof(dialogItem.WertString)):
                        MessageBrokerService.TryReceive<IPropertyItemFocusedMessage>(new PropertyItemFocusedMessage() { FocusedItem = dialogItem.WertSnapIn });
                        break;
                    // -------------------------------------------------------------------
                    // 2. Name/Type
                    case (nameof(dialogItem.NameString)):
                        MessageBrokerService.TryReceive<IPropertyItemFocusedMessage>(new PropertyItemFocusedMessage() { FocusedItem = dialogItem.NameSnapIn });
                        break;
                    // -------------------------------------------------------------------
                    // 3. Category
                    case (nameof(dialogItem.CategoryString)):
                        MessageBrokerService.TryReceive<IPropertyItemFocusedMessage>(new PropertyItemFocusedMessage() { FocusedItem = dialogItem.CategorySnapIn });
                        break;
                    // -------------------------------------------------------------------
                    // 4. Description
                    case (nameof(dialogItem.OptinfoString)):
                        MessageBrokerService.TryReceive<IPropertyItemFocusedMessage>(new PropertyItemFocusedMessage() { FocusedItem = dialogItem.OptinfoSnapIn });
                        break;
                    // -------------------------------------------------------------------
                    // 4. Wertesatz
                    case (nameof(dialogItem.WertesatzString)):
                        MessageBrokerService.TryReceive<IPropertyItemFocusedMessage>(new PropertyItemFocusedMessage() { FocusedItem = dialogItem.WertesatzSnapIn });
                        break;
                    case (nameof(dialogItem.Wertesatz2String)):
                        MessageBrokerService.TryReceive<IPropertyItemFocusedMessage>(new PropertyItemFocusedMessage() { FocusedItem = dialogItem.Wertesatz2SnapIn });
                        break;
                    // -------------------------------------------------------------------
                    // 5. OrderData
                    case (nameof(dialogItem.OrderWert)):
                        MessageBrokerService.TryReceive<IPropertyItemFocusedMessage>(new PropertyItemFocusedMessage() { FocusedItem = dialogItem.OrderDataSnapIn });
                        break;
                    // -------------------------------------------------------------------
                    // 5. ArticleData
                    case (nameof(dialogItem.ArticleWert)):
                        MessageBrokerService.TryReceive<IPropertyItemFocusedMessage>(new PropertyItemFocusedMessage() { FocusedItem = dialogItem.ArticleDataSnapIn });
                        break;
                    // -------------------------------------------------------------------
                }
            }
            if (!enabled)
            {
                // Cancelling stops the cell from entering edit mode. The prompts above may already
                // have triggered a save.
                e.Cancel = true;
            }
        }
        #endregion private methods
    }
}
