using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Ecat.CoreLib.Messages;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System.Collections.ObjectModel;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    /// <summary>
    /// Dialog for reordering an order's lines. The rule kept by every move is that
    /// Lines[i].PriorityIndex == i + 1, so a row's index and its list position always agree
    /// (indexes 1..Count with no gaps).
    /// </summary>
    public class MoveDtlRowViewModel : DialogViewModelBase
    {
        #region Fields
        private ObservableCollection<OrderDetail> _lines = new();
        private OrderDetail _selectedRow;
        private bool _canMove;
        #endregion
        #region Properties
        public ObservableCollection<OrderDetail> Lines
        {
            get => _lines;
            set => SetProperty(ref _lines, value);
        }
        public OrderDetail SelectedRow
        {
            get => _selectedRow;
            set
            {
                if (SetProperty(ref _selectedRow, value))
                {
                    // The move commands are bound to this flag; a null selection disables them.
                    CanMove = _selectedRow != null;
                }
            }
        }
        public bool CanMove
        {
            get => _canMove;
            set => SetProperty(ref _canMove, value);
        }
        public IRelayCommand MoveBottomCmd { get; set; }
        public IRelayCommand MoveDownCmd { get; set; }
        public IRelayCommand MoveTopCmd { get; set; }
        public IRelayCommand MoveUpCmd { get; set; }
        #endregion
        public MoveDtlRowViewModel() : base()
        {
            MoveBottomCmd = new RelayCommand(MoveBottom);
            MoveDownCmd = new RelayCommand(MoveDown);
            MoveTopCmd = new RelayCommand(MoveTop);
            MoveUpCmd = new RelayCommand(MoveUp);
            OkCmd = new RelayCommand(OK);
            CancelCmd = new RelayCommand(Cancel);
        }
        ~MoveDtlRowViewModel()
        {
            Log.Debug("[MoveDtlRowViewModel destructor]");
        }
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Invoke any optional logic to close the view window
                IsActive = false; // To allow binding to the property and send the close command for the main window

                // Unregister all or just single registered token
                Messenger.UnregisterAll(this);

                // free managed resources (e.g. Set large fields to null)
                MoveBottomCmd = null;
                MoveDownCmd = null;
                MoveTopCmd = null;
                MoveUpCmd = null;
                _lines = null;
                _selectedRow = null;
            }

            // Make sure to call the base
            base.Dispose(disposing);
        }
        #endregion
        #region Methods
        private void MoveBottom()
        {
            IsBusy = true;
            try
            {
                // Validate
                // Position of row can't be '1'
                // Nothing at less than '1' could be selected anyway
                // If last row, can't move since our primary index is '1'
                if (SelectedRow?.PriorityIndex < Lines.Count)
                {
                    // For a selected index of 3 in 5 lines, idxOrg is 3 and lastIdx is 4. The loop
                    // then shifts list positions 3 and 4 (indexes 4 and 5) up to positions 2 and 3
                    // (indexes 3 and 4).
                    var idxOrg = SelectedRow.PriorityIndex.Value;
                    var lastIdx = Lines.Count - 1;

                    // Retain the selected row before changing
                    // Do not rely on the SelectedRow.PriorityIndex, always search explicitly
                    var dtl = Lines.First(dtl => dtl.PriorityIndex == SelectedRow.PriorityIndex);

                    // Always move the selected object to the bottom
                    dtl.PriorityIndex = Lines.Count;

                    // Move all the lines below the selected line up by 1
                    for (var idx = idxOrg; idx <= lastIdx; ++idx)
                    {
                        // Each row is copied one slot up, which overwrites the moved row's old
                        // slot first. That is why the moved row was kept in dtl beforehand.
                        var line = Lines[idx];
                        line.PriorityIndex--;
                        Lines[idx - 1] = line;
                    }

                    // Set the bottom row to the original row
                    Lines[lastIdx] = dtl; // Array uses '0' based index
                    SelectedRow = dtl; // Allow for sequential actions 

                    // Marks the dialog dirty so the new sequence is saved; moves that fail the
                    // guard leave it unchanged.
                    IsModified = true;
                }
                return;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[MoveDtlRowViewModel.MoveBottom]");
                return;
            }
            finally
            {
                IsBusy = false;
            }
        }
        private void MoveDown()
        {
            IsBusy = true;
            try
            {
                // Validate
                // Position of row can't be '1'
                // Nothing at less than '1' could be selected anyway
                // If last row, can't move since our primary index is '1'
                if (SelectedRow?.PriorityIndex < Lines.Count)
                {
                    // Retain the selected row before changing
                    // Do not rely on the SelectedRow.PriorityIndex, always search explicitly
                    var selectedDtl = Lines.First(dtl => dtl.PriorityIndex == SelectedRow.PriorityIndex);

                    // Retain the next row also before changing
                    // Do not rely on the PriorityIndex of the selected which gets reduced by 1
                    // Always search explicitly
                    var nextDtl = Lines.First(dtl => dtl.PriorityIndex == SelectedRow.PriorityIndex + 1);

                    // Decrement the index of the next row (Increases the priority)
                    nextDtl.PriorityIndex--;

                    // Increment the index of the selected row (Decreases the priority)
                    selectedDtl.PriorityIndex++;

                    // Set the one row 
                    Lines[nextDtl.PriorityIndex.Value - 1] = nextDtl; // Array uses '0' based index
                    Lines[selectedDtl.PriorityIndex.Value - 1] = selectedDtl; // Array uses '0' based index
                    SelectedRow = selectedDtl; // Allow for sequential actions 

                    IsModified = true;
                }
                return;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[MoveDtlRowViewModel.MoveDown]");
                return;
            }
            finally
            {
                IsBusy = false;
            }
        }
        private void MoveTop()
        {
            IsBusy = true;
            try
            {
                // Validate
                // Position of row can't be '1'
                // Nothing at less than '1' could be selected anyway
                // If first row, don't move since we need our primary index to begin at '1'
                if (SelectedRow?.PriorityIndex > 1)
                {
                    var idxOrg = SelectedRow.PriorityIndex.Value;

                    // Retain the selected row before changing
                    var dtl = Lines.First(dtl => dtl.PriorityIndex == SelectedRow.PriorityIndex);

                    // Always move the selected object to the top
                    dtl.PriorityIndex = 1;

                    // Move all the lines above the second row down by 1
                    for (var idx = idxOrg - 2; idx >= 0; --idx)
                    {
                        var line = Lines[idx];
                        line.PriorityIndex++;
                        Lines[idx + 1] = line;
                    }

                    // Set the top row to the previously retained (selected) row
                    Lines[0] = dtl;
                    SelectedRow = dtl;

                    IsModified = true;
                }
                return;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[MoveDtlRowViewModel.MoveTop]");
                return;
            }
            finally
            {
                IsBusy = false;
            }
        }
        private void MoveUp()
        {
            IsBusy = true;
            try
            {
                // Validate
                // Position of row can't be '1'
                // Nothing at less than '1' could be selected anyway
                // If first row, don't move since we need our primary index to begin at '1'
                if (SelectedRow?.PriorityIndex > 1)
                {
                    var idxOrg = SelectedRow.PriorityIndex.Value;

                    // Retain the selected row before changing
                    // Do not rely on the SelectedRow.PriorityIndex, always search explicitly
                    var selectedDtl = Lines.First(dtl => dtl.PriorityIndex == SelectedRow.PriorityIndex);

                    // Retain the previous row also before changing
                    // Do not rely on the PriorityIndex of the selected which gets reduced by 1
                    // Always search explicitly
                    var prevDtl = Lines.First(dtl => dtl.PriorityIndex == SelectedRow.PriorityIndex - 1);

                    // Increment the index of the previous row (Decreases the priority)
                    prevDtl.PriorityIndex++;

                    // Decrement the index of the selected row (Increases the priority)
                    selectedDtl.PriorityIndex--;

                    // Set the one row above the selected row down one and the selected one up
                    Lines[prevDtl.PriorityIndex.Value - 1] = prevDtl; // Array uses '0' based index
                    Lines[selectedDtl.PriorityIndex.Value - 1] = selectedDtl; // Array uses '0' based index
                    SelectedRow = selectedDtl; // Allow for sequential actions 

                    IsModified = true;
                }
                return;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[MoveDtlRowViewModel.MoveUp]");
                return;
            }
            finally
            {
                IsBusy = false;
            }
        }
        public override void Save()
        {
            IsBusy = true;
            try
            {
                // Resequence the jobs
                DBResult result = OrderRepo.UpdateOrderDetails(Lines.ToList(), true); // 'true' to include the priority index
                if (result.ResultCode > 0)
                {
                    // Need to reselect the order header from the DB
                    // because we resequenced the POs
                    Messenger.Send(new OrderLoadMessage(SelectedRow.JobScenario.JobId));
                }
                else
                {
                    var ex = result.Result as Exception;
                    if (ex != null)
                    {
                        // A failed result carrying an exception is rethrown only so the catch
                        // below logs it. A failed result without one is silently ignored.
                        throw ex;
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[MoveDtlRowViewModel.Save]");
                return;
            }
            finally
            {
                IsBusy = false;
            }
        }
        public override void SetData(object data)
        {
            // Only a List<OrderDetail> is accepted; anything else leaves Lines empty. Rows are
            // added in the order given, which must already match their priority indexes for the
            // moves to work.
            if (data != null && data is List<OrderDetail>)
            {
                foreach (var dtl in data as List<OrderDetail>)
                {
                    Lines.Add(dtl);
                }
            }
        }
        #endregion
    }
}
