/*
 * Bundles a DialogResult, the closing DialogViewModelBase and an untyped data object into one
 * message. Its readonly fields are set only in the constructor, and receivers must cast Data
 * themselves.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class DialogCloseMessage
    {
        private readonly DialogResult _result;
        private readonly DialogViewModelBase _dialog;
        private readonly object _data;

        public DialogResult Result => _result;
        public DialogViewModelBase Dialog => _dialog;
        public object Data => _data;

        public DialogCloseMessage(DialogResult result, DialogViewModelBase dialog, object data)
        {
            _result = result;
            _dialog = dialog;
            _data = data;
        }
    }
}
