/*
 * Makes Enter keep the grid on the current cell, committing any pending edit, instead of letting
 * the base grid move to the next row.
 */
using System.Windows.Forms;

namespace TELRAREX
{
    class customDataGridView : DataGridView
    {
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && CurrentCell != null)
            {
                int column = CurrentCell.ColumnIndex;
                int row = CurrentCell.RowIndex;

                this.EndEdit(); // 마지막 입력값을 저장.

                this.CurrentCell = this[column, row]; // 현재 셀포지션을 다시 지정.

                // Returning true marks Enter as handled, so the base grid's Enter handling never
                // runs.
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Handles Enter when it arrives as a KeyDown event rather than through ProcessDialogKey.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter && CurrentCell != null)
            {
                int column = CurrentCell.ColumnIndex;
                int row = CurrentCell.RowIndex;

                this.CurrentCell = this[column, row];
                e.Handled = true; // 이벤트를 처리함으로서 Enter 입력 시 발생하는 딩-딩 소리 제거
            }
            base.OnKeyDown(e);
        }
    }
}
