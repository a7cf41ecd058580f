/*
 * Info panel model driven by broker messages. A selected tree item supplies the Optinfo text. A
 * focused property field, or else data chosen from the selected item, supplies the Imos whose
 * images are shown. ResetImage decides which Imos applies; when its presence, Typ or Wert differs
 * from the previous one, it drops the cached handler and images so the next reads of Image1 and
 * Image2 rebuild them through InteractiveControlHandlerFactory. Receivers are added in Initialize
 * and removed in Deinitialize, which also disposes the images.
 */
using System.Linq.Expressions;
using ElementManagerControl.Dialogs.Variable.Messages;
using ElementManagerControl.Dialogs.Variable.ViewModel.FolderTree;
using ElementManagerControl.Services.Interactive;
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data.Model.Variables;
using imos.MVVMHelper;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.Dialogs.Variable.ViewModel
{
    public class VariableInfoViewModel : ViewModelBaseDisposable
    {
        #region Fields
        private BaseInteracviteControlViewModel _image1;
        private BaseInteracviteControlViewModel _image2;
        private string _text;
        private bool _isVisible = true;
        private IMessageBroker _messageBroker;
        private IFolderItem _folderItem;
        private BasePropertyViewModel _focusedItem;
        private IImos _imosForText;
        private IImos _imos;
        private InteractiveControlHandlerFactory _interactiveControlHandlerFactory;
        private IInteractiveHandler _interactiveHandler;

        #endregion

        #region Constructor

        public VariableInfoViewModel(IMessageBroker messageBroker)
        {
            _messageBroker = messageBroker;
            Initialize();
        }

        protected override void Initialize()
        {
            base.Initialize();

            _messageBroker.AddReceiver<ISelectedItemMessage>(OnSelectedItem);
            _messageBroker.AddReceiver<IPropertyItemFocusedMessage>(OnFocusedItem);
            _messageBroker.AddReceiver<IPropertyItemLostFocusMessage>(OnLostFocus);
            _messageBroker.AddReceiver<IDataChangedMessage>(OnDataChanged);
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();

            _messageBroker.RemoveReceiver<ISelectedItemMessage>(OnSelectedItem);
            _messageBroker.RemoveReceiver<IPropertyItemFocusedMessage>(OnFocusedItem);
            _messageBroker.RemoveReceiver<IPropertyItemLostFocusMessage>(OnLostFocus);
            _messageBroker.RemoveReceiver<IDataChangedMessage>(OnDataChanged);


            _image1?.Dispose();
            _image2?.Dispose();
        }

        #endregion

        #region Properties

        public BaseInteracviteControlViewModel Image1
        {
            get
            {
                // Lazily takes Control1 of the current handler; while no handler exists it stays
                // null and is looked up again on the next read.
                return _image1 ?? (_image1 = InteractiveHandler == null ? null : InteractiveHandler.Control1);
            }
            set
            {
                // Replacing the image disposes the previous one, so ResetImage setting null also
                // releases the old control.
                _image1?.Dispose();
                _image1 = value;
                OnPropertyChanged(() => Image1);
            }
        }

        public BaseInteracviteControlViewModel Image2
        {
            get
            {
                return _image2 ?? (_image2 =InteractiveHandler == null ? null : InteractiveHandler.Control2);
            }
            set
            {
                _image2?.Dispose();
                _image2 = value;
                OnPropertyChanged(() => Image2);
            }
        }

        public string Text
        {
            // Caches the Optinfo of ImosForText on the first non-null read; ImosForText resets the
            // cache to null so the next read fetches it again.
            get { return _text = _text ?? ImosForText?.Optinfo; }
            set
            {
                _text = value;
                OnPropertyChanged(() => Text);
            }
        }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            // No change notification is raised here; turning visibility on recomputes the images
            // that ResetImage skipped while hidden.
            set
            {
                _isVisible = value;
                if (_isVisible)
                {
                    ResetImage();
                }
            }
        }

        public IFolderItem FolderItem
        {
            get { return _folderItem; }
            set
            {
                _folderItem = value;
                // Only an Imos instance in Data supplies text; any other data gives null.
                ImosForText = _folderItem == null ? null : _folderItem.Data as Imos;
            }
        }

        public BasePropertyViewModel FocusedItem
        {
            get { return _focusedItem; }
            set { _focusedItem = value; }
        }

        public IImos ImosForWert
        {
            get
            {
                return FocusedItem?.ImosData as IImos;
            }
        }

        private void OnSelectedItem(ISelectedItemMessage msg)
        {
            FolderItem = msg.SelectedItem;
            ResetImage();
        }

        private void OnFocusedItem(IPropertyItemFocusedMessage obj)
        {
            // Only the concrete PropertyItemFocusedMessage is handled; other message types, and a
            // null FocusedItem, leave the previous focus in place.
            var msg = obj as PropertyItemFocusedMessage;
            if (msg == null)
            {
                return;
            }

            var item = msg.FocusedItem;
            if (item == null)
            {
                return;
            }

            FocusedItem = item;
            ResetImage();
        }

        private void OnLostFocus(IPropertyItemLostFocusMessage msg)
        {
            FocusedItem = null;
            ResetImage();
        }

        private void OnDataChanged(IDataChangedMessage obj)
        {
            // A data change forces a rebuild only when the panel is visible and the changed data
            // matches the focused field's Imos.
            if (IsVisible && ImosForWert == obj.Data)
            {
                ResetImage( true);
            }
        }

        private void ResetImage(bool forceChanged = false)
        {
            if (!IsVisible)
            {
                return;
            }

            IImos imos = ImosForWert;

            // The focused field wins. Without one, a VariableDialogImosFolderItem picks
            // ArticleData in an article dialog when ArticleWertIsVorgabeActive is false; otherwise
            // it picks OrderData when OrderWertIsVorgabeActive is false, and its Imos when neither
            // applies. Any other folder item leaves this null.
            IImos forImage = null;
            if (imos != null)
            {
                forImage = imos;
            }
            else
            {
                var dialogFolderItem = FolderItem as VariableDialogImosFolderItem;
                if (dialogFolderItem != null)
                {
                    if (dialogFolderItem.VariableDialogModelService.IsArticleDialog &&
                        !dialogFolderItem.ArticleWertIsVorgabeActive)
                    {
                        forImage = dialogFolderItem.ArticleData;
                    }
                    else if (!dialogFolderItem.OrderWertIsVorgabeActive)
                    {
                        forImage = dialogFolderItem.OrderData;
                    }
                    else
                    {
                        forImage = dialogFolderItem.Imos;
                    }
                }
            }

            // For example, moving from an Imos with Wert 1 to one with the same Typ and Wert 2
            // counts as changed. The same Typ and Wert, even in another object, keeps the handler
            // and images.
            var changed = forceChanged || forImage == null && Imos != null || forImage != null && Imos == null ||
                          forImage != null && Imos != null && forImage.Typ != Imos.Typ ||
                          forImage != null && Imos != null && forImage.Wert != Imos.Wert;
            // Imos is updated even when nothing changed, so later comparisons use the latest
            // object.
            Imos = forImage;
            if (changed)
            {
                // Clearing the handler first makes the image getters create a new one from the new
                // Imos.
                InteractiveHandler = null;

                Image1 = null;
                Image2 = null;
            }
        }

        public IImos ImosForText
        {
            get { return _imosForText; }
            set
            {
                // Assigning the same instance does nothing, so the cached text is dropped only on
                // a real change.
                if (_imosForText != value)
                {
                    _imosForText = value;
                    Text = null;
                }
            }
        }

        public IImos Imos
        {
            get { return _imos; }
            set { _imos = value; }
        }

        public InteractiveControlHandlerFactory InteractiveControlHandlerFactory
        {
            get { return _interactiveControlHandlerFactory ?? (_interactiveControlHandlerFactory = new InteractiveControlHandlerFactory()); }
        }

        public IInteractiveHandler InteractiveHandler
        {
            get
            {
                // No handler is created when Imos or its Wert is null; a created handler is cached
                // until ResetImage clears it.
                return _interactiveHandler ?? (_interactiveHandler = (Imos == null || Imos.Wert == null)
                           ? null
                           : InteractiveControlHandlerFactory.Create(Imos));
            }
            set { _interactiveHandler = value; }
        }
        #endregion
    }
}
