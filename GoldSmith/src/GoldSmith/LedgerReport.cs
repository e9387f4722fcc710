/*
 * Lets the user pick a date range and a ledger, asks ILedgerService for ledger report rows and
 * shows them in a grid, with Excel, PDF and print output. On load the form styles its controls,
 * builds the grid's columns in SetupLedgerGrid and runs LoadLedgerReport. Search, combo selection
 * changes and double-click drill-down all go back through LoadLedgerReport, which binds the data
 * and then calls ApplyGridSettings to switch between a summary layout and a per-ledger layout. The
 * _isLoadingForm flag is shared by the code that changes the combo from code and by
 * cmbLedgerName_SelectedIndexChanged, so those changes do not start extra reloads. Keyboard
 * handling sets its own Enter order, and double-clicking a transaction row opens its voucher form
 * from the service provider.
 */
using ClosedXML.Excel;
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Font = System.Drawing.Font;
using Rectangle = System.Drawing.Rectangle;


namespace GoldSmith
{
    public partial class LedgerReport : BaseForm
    {
        /// <summary>
        /// Used only when a grid row is double-clicked, to resolve the voucher form for that row's
        /// transaction type.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        private readonly ILedgerService _ledgerService;
        private readonly IAccountService _accountService;
        private List<Accounts> _accounts;
        private int _voucherNo = 0;
        /// <summary>
        /// While true, cmbLedgerName_SelectedIndexChanged returns at once, so selection changes
        /// made from code do not reload the report.
        /// </summary>
        private bool _isLoadingForm = false;

        /// <summary>
        /// Only stores the number; nothing is reloaded here.
        /// </summary>
        public void SetVoucherNo(int voucherNo)
        {
            _voucherNo = voucherNo;
        }


        /// <summary>
        /// KeyPreview lets the form's own key events run before those of the focused control.
        /// </summary>
        public LedgerReport(ILedgerService ledgerService, IAccountService accountService, IServiceProvider serviceProvider)
        {
            InitializeComponent();
            KeyPreview = true;


            _serviceProvider = serviceProvider;
            _ledgerService = ledgerService;
            _accountService = accountService;

            // 👇 Correct TabIndexes
            dtFromDate.TabIndex = 0;
            dtToDate.TabIndex = 1;
            cmbLedgerName.TabIndex = 2;
            btnSearch.TabIndex = 3;
            btnResetFilters.TabIndex = 6;
            btnExportPDF.TabIndex = 5;
            btnExport.TabIndex = 7;
            btnPrintReport.TabIndex = 8;

            dgvLedgerReport.TabIndex = 4;

            btnSearch.TabStop = true;
            btnResetFilters.TabStop = true;
            btnExport.TabStop = true;
            btnExportPDF.TabStop = true;
            btnPrintReport.TabStop = true;

            dgvLedgerReport.TabStop = true;
            dgvLedgerReport.Enabled = true;
            dgvLedgerReport.Visible = true;
            // The ledger list drops open as soon as the combo takes focus.
            cmbLedgerName.Enter += ComboBox_Enter_Open;
        }

        /// <summary>
        /// Builds the combo list with an extra "All" item of Id 0 at the front. Id 0 marks "no
        /// ledger filter" for LoadLedgerReport. The flag is set before binding, so the selection
        /// changes that binding and SelectedIndex = 0 cause do not reload the report. The method
        /// does not clear the flag; LedgerReport_Load does that later.
        /// </summary>
        private void LoadLedgerDropdown()
        {
            _isLoadingForm = true;
            var list = _ledgerService.GetAllLedgers();

            // Insert "All" option at index 0
            list.Insert(0, new Accounts
            {
                Id = 0,
                Name = "All"
            });

            // The old binding is dropped first so that the member names apply to the new list when
            // it is bound.
            cmbLedgerName.DataSource = null;
            cmbLedgerName.DisplayMember = "Name";
            cmbLedgerName.ValueMember = "Id";
            cmbLedgerName.DataSource = list;

            // Select the 'All' option by default
            cmbLedgerName.SelectedIndex = 0;
        }

        /// <summary>
        /// A null selection (index -1) and the "All" item (Id 0) both leave ledgerId null, which
        /// means all ledgers in summary form. For example, choosing "All" gives ledgerId null, and
        /// ApplyGridSettings then shows the summary layout. The picker values go to the service as
        /// they are, and the fourth argument is always null here. The columns must already exist
        /// from SetupLedgerGrid, because AutoGenerateColumns is off.
        /// </summary>
        private void LoadLedgerReport()
        {
            int? ledgerId = null;
            var selected = cmbLedgerName.SelectedItem as Accounts;

            if (selected != null && selected.Id != 0)
            {
                ledgerId = selected.Id;
            }

            var data = _ledgerService.GetLedgerReport(
                dtFromDate.Value,
                dtToDate.Value,
                ledgerId,
                null
            );

            dgvLedgerReport.DataSource = data;

            ApplyGridSettings(ledgerId);
        }

        /// <summary>
        /// Every lookup is guarded by Contains, so a missing column is skipped. Fine gold, fine
        /// silver and description are hidden in both layouts. Date, transaction type and reference
        /// number show only for one chosen ledger. colLedgerId and colSourceVoucherNo stay hidden,
        /// as SetupLedgerGrid set them.
        /// </summary>
        private void ApplyGridSettings(int? ledgerId)
        {
            // ---------------------------
            // COLUMN VISIBILITY
            // ---------------------------
            bool isAllOrNull = !ledgerId.HasValue || ledgerId == 0;

            // Common columns
            if (dgvLedgerReport.Columns.Contains("colFineGold"))
                dgvLedgerReport.Columns["colFineGold"].Visible = false;

            if (dgvLedgerReport.Columns.Contains("colFineSilver"))
                dgvLedgerReport.Columns["colFineSilver"].Visible = false;

            // Detailed-only columns (Hidden for Summary/All)
            if (dgvLedgerReport.Columns.Contains("colDate"))
                dgvLedgerReport.Columns["colDate"].Visible = !isAllOrNull;

            if (dgvLedgerReport.Columns.Contains("colTransactionType"))
                dgvLedgerReport.Columns["colTransactionType"].Visible = !isAllOrNull;

            if (dgvLedgerReport.Columns.Contains("colDescription"))
				dgvLedgerReport.Columns["colDescription"].Visible = false;

			if (dgvLedgerReport.Columns.Contains("colReferenceNo"))
                dgvLedgerReport.Columns["colReferenceNo"].Visible = !isAllOrNull;

            // ---------------------------
            // COLUMN ORDER
            // ---------------------------
            if (isAllOrNull)
            {
                // Summary view: Ledger Name, Days Since Last Transaction, Credit, Debit, Balance
                SetColumnOrder("colLedgerName", 0);
                SetColumnOrder("colDays", 1);
                SetColumnOrder("colCreditAmount", 2);
                SetColumnOrder("colDebitAmount", 3);
                SetColumnOrder("colBalance", 4);
            }
            else
            {
                // Setting a DisplayIndex moves the other columns along, so assigning 0, 1, 2 and
                // so on in order leaves the listed columns leading in this order. Any column not
                // named here keeps its place after them.
                SetColumnOrder("colLedgerName", 0);
                SetColumnOrder("colTransactionType", 1);
                SetColumnOrder("colDate", 2);
                SetColumnOrder("colReferenceNo", 3);
                SetColumnOrder("colDays", 4);
                
                SetColumnOrder("colCreditAmount", 5);
                SetColumnOrder("colDebitAmount", 6);
                SetColumnOrder("colBalance", 7);
                // Fine Gold/Silver and Description are hidden by visibility logic above
            }
        }

        /// <summary>
        /// The type check makes this handler do nothing when it is attached to anything other than
        /// a ComboBox.
        /// </summary>
        private void ComboBox_Enter_Open(object sender, EventArgs e)
        {
            if (sender is ComboBox cmb)
                cmb.DroppedDown = true;
        }

        /// <summary>
        /// Does nothing when the grid has no column with this name.
        /// </summary>
        private void SetColumnOrder(string columnName, int index)
        {
            if (dgvLedgerReport.Columns.Contains(columnName))
                dgvLedgerReport.Columns[columnName].DisplayIndex = index;
        }

        /// <summary>
        /// The order of steps matters. The dropdown is filled before the auto-select hook is added.
        /// The grid's size is set before AlignButtonsLeft, which places the buttons relative to the
        /// grid's Bottom. SetupLedgerGrid runs before LoadLedgerReport, because binding and
        /// ApplyGridSettings both need those named columns.
        /// </summary>
        private void LedgerReport_Load(object sender, EventArgs e)
        {
            // Both pickers show day-month-year, which matches the grid's Date column format.
            dtFromDate.Format = DateTimePickerFormat.Custom;
            dtFromDate.CustomFormat = "dd-MM-yyyy";

            dtToDate.Format = DateTimePickerFormat.Custom;
            dtToDate.CustomFormat = "dd-MM-yyyy";


			LoadLedgerDropdown();
			EnableComboAutoSelect(cmbLedgerName);
			cmbLedgerName.AutoCompleteMode = AutoCompleteMode.None;
			cmbLedgerName.AutoCompleteSource = AutoCompleteSource.ListItems;
			cmbLedgerName.DropDownStyle = ComboBoxStyle.DropDown;


			dgvLedgerReport.DefaultCellStyle.ForeColor = Color.Black;


			WindowState = FormWindowState.Maximized;
			AutoScroll = true;
			BackColor = ColorTranslator.FromHtml("#F9EEE5");

            // Auto-resize to MDI parent if available
            if (MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                int parentW = MdiParent.MdiClientArea().Width;
                int parentH = MdiParent.MdiClientArea().Height;

                int sideMargin = this.Px(10);
                int topOffset = this.Px(5);   // Just below navbar
                int bottomMargin = this.Px(70);

                int width = parentW - (sideMargin * 2);
                int height = parentH - (topOffset + bottomMargin);

                Location = new Point(sideMargin, topOffset);
                Size = new Size(width, height);
            }
            
            dgvLedgerReport.DefaultCellStyle.SelectionBackColor = dgvLedgerReport.DefaultCellStyle.BackColor;
			dgvLedgerReport.DefaultCellStyle.SelectionForeColor = dgvLedgerReport.DefaultCellStyle.ForeColor;

			dgvLedgerReport.RowHeadersVisible = false;

			// 🔹 Behavior
			dgvLedgerReport.ReadOnly = true;
			dgvLedgerReport.AllowUserToAddRows = false;
			dgvLedgerReport.AllowUserToResizeRows = false;
			dgvLedgerReport.MultiSelect = false;
			dgvLedgerReport.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

			// 🔹 Design
			dgvLedgerReport.BackgroundColor = Color.White;
			dgvLedgerReport.BorderStyle = BorderStyle.FixedSingle;

			// 👉 CRITICAL (designer theme fix)
			dgvLedgerReport.EnableHeadersVisualStyles = false;

			// 🔹 Header style (AddPage style)
			dgvLedgerReport.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
			// These header colors take effect only because EnableHeadersVisualStyles is turned off
			// above. (249, 238, 229) is the same color as the form's #F9EEE5 background.
			dgvLedgerReport.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(249, 238, 229);
			dgvLedgerReport.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
			dgvLedgerReport.ColumnHeadersHeight = this.Px(30);

			// 🔹 Data cell style
			dgvLedgerReport.DefaultCellStyle.Font = new Font("Segoe UI", 9F);
			// Mono draws no text in a cell whose top and bottom padding leave less than a whole line.
			dgvLedgerReport.DefaultCellStyle.Padding = new Padding(
				this.Px(8), 0, this.Px(8), 0);

			dgvLedgerReport.DefaultCellStyle.SelectionBackColor = Color.White;
			dgvLedgerReport.DefaultCellStyle.SelectionForeColor = Color.Black;
			dgvLedgerReport.AlternatingRowsDefaultCellStyle.BackColor = Color.White;

			// 🔹 Grid lines
			dgvLedgerReport.CellBorderStyle = DataGridViewCellBorderStyle.Single;
			dgvLedgerReport.RowTemplate.Height = this.Px(30);

			// 🔹 Size & Anchor
			dgvLedgerReport.Location = new Point(this.Px(20), this.Px(130));
			// The width takes this.Px(40) off the client width, leaving the same gap on the right
			// as the this.Px(20) left offset.
			dgvLedgerReport.Size = new Size(
				this.ClientSize.Width - this.Px(40),
				this.Px(600)
			);

			// Anchoring all four sides lets the grid grow and shrink with the form.
			dgvLedgerReport.Anchor =
				AnchorStyles.Top | AnchorStyles.Left |
				AnchorStyles.Right | AnchorStyles.Bottom;

			// 🔹 MUST
			if (!Controls.Contains(dgvLedgerReport))
				Controls.Add(dgvLedgerReport);

			// By default the report covers the past month up to today.
			dtFromDate.Value = DateTime.Today.AddMonths(-1);
			dtToDate.Value = DateTime.Today;

			// =========================================================

			_isLoadingForm = true;
			// This clears the "All" item that LoadLedgerDropdown selected. LoadLedgerReport treats
			// a null selection the same as "All", so the first load is still the summary view.
			cmbLedgerName.SelectedIndex = -1;
			// From here on, a user's choice in the combo reloads the report.
			_isLoadingForm = false;


			this.Text = "Ledger Report";
			lblLedgerReport.Visible = true;
			lblLedgerReport.Text = "Ledger Report";
			lblLedgerReport.ForeColor = Color.Black;
			lblLedgerReport.BackColor = Color.Transparent;
			lblLedgerReport.AutoSize = true;
			lblLedgerReport.Text = "Ledger Report";
			lblLedgerReport.AutoSize = true;
			lblLedgerReport.Font = new Font("Segoe UI", 14F, FontStyle.Bold);

			// Centers the title using the label's current Width, so this runs after its text and
			// font are set.
			lblLedgerReport.Location = new Point(
				 (this.ClientSize.Width - lblLedgerReport.Width) / 2,
				 this.Px(20)
			);
			lblLedgerReport.BringToFront();

			// 🔹 Row Header (S.No / # column)
			dgvLedgerReport.RowPostPaint += dgvLedgerReport_RowPostPaint;

			// Row headers, turned off earlier, are turned back on here to hold the row numbers
			// drawn in dgvLedgerReport_RowPostPaint.
			dgvLedgerReport.RowHeadersVisible = true;
			dgvLedgerReport.RowHeadersWidth = this.Px(50);

			// Custom Header: Draw "S.No" manually
			dgvLedgerReport.CellPainting += dgvLedgerReport_CellPainting;

			// Must come after the grid's final Location and Size, since the buttons are placed
			// below its Bottom edge.
			AlignButtonsLeft();  

			SetupLedgerGrid();
			LoadLedgerReport();
		}



		/// <summary>
		/// Runs before the focused control sees the key, and returning true stops any further
		/// handling. Escape closes the form. Ctrl+N runs the Excel export and Ctrl+P runs the
		/// print.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				this.Close();
				return true;
			}
			// 🔑 F2 → Search button
			if (keyData == Keys.F2)
			{
				// Agar user button par hi hai → button use karega
				if (this.ActiveControl is Button btn)
				{
					// When a button has focus, F2 clicks that button instead of Search.
					btn.PerformClick();
					return true;
				}

				// Normal case → Search
				btnSearch.PerformClick();
				return true;
			}
			// 🔑 Ctrl + N → Export
			if (keyData == (Keys.Control | Keys.N))
			{
				btnExport.PerformClick();
				return true;
			}

			// 🔑 Ctrl + P → Print
			if (keyData == (Keys.Control | Keys.P))
			{
				btnPrintReport.PerformClick();
				return true;
			}



			return base.ProcessCmdKey(ref msg, keyData);
		}



		/// <summary>
		/// Enter moves focus forward along a fixed chain: from date, to date, ledger combo, Search,
		/// Reset, PDF, Excel, Print, then the grid. Shift+Enter walks the same chain backward as
		/// far as the from date. Inside the grid, Enter keeps the grid's own behavior.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// ================= ENTER LOGIC =================
			if (keyData == Keys.Return)
			{
				if (this.ActiveControl == dtFromDate)
				{
					dtToDate.Focus();
					return true;
				}

				if (this.ActiveControl == dtToDate)
				{
					cmbLedgerName.Focus();
					return true;
				}

				// Any open list is closed first. Focus then moves to Search through BeginInvoke,
				// so the move runs after this key message has been handled, not while the combo is
				// still processing it.
				if (this.ActiveControl == cmbLedgerName)
				{
					// Pehle dropdown close karo
					if (cmbLedgerName.DroppedDown)
					{
						cmbLedgerName.DroppedDown = false;
					}

					// Phir safe way se button par jao
					this.BeginInvoke(new Action(() =>
					{
						btnSearch.Focus();
					}));

					return true;
				}

				if (this.ActiveControl == btnSearch)
				{
					btnResetFilters.Focus();
					return true;
				}

				if (this.ActiveControl == btnResetFilters)
				{
					btnExportPDF.Focus();
					return true;
				}

				if (this.ActiveControl == btnExportPDF)
				{
					btnExport.Focus();
					return true;
				}

				if (this.ActiveControl == btnExport)
				{
					btnPrintReport.Focus();
					return true;
				}

				if (this.ActiveControl == btnPrintReport)
				{
					// Enter on Print moves to the grid and selects its first cell, not to the next
					// tab stop.
					FocusLedgerGrid();   // 🔥 Print → Grid
					return true;
				}

				if (this.ActiveControl == dgvLedgerReport)
				{
					// Let DataGridView standard navigation work
					return base.ProcessDialogKey(keyData);
				}

				// fallback
				SelectNextControl(this.ActiveControl, true, true, true, true);
				return true;
			}

			// ================= SHIFT + ENTER LOGIC =================
			if (keyData == (Keys.Shift | Keys.Return))
			{
				if (this.ActiveControl == dtToDate)
				{
					dtFromDate.Focus();
					return true;
				}

				if (this.ActiveControl == cmbLedgerName)
				{
					dtToDate.Focus();
					return true;
				}

				if (this.ActiveControl == btnSearch)
				{
					cmbLedgerName.Focus();
					return true;
				}

				if (this.ActiveControl == btnResetFilters)
				{
					btnSearch.Focus();
					return true;
				}

				if (this.ActiveControl == btnExportPDF)
				{
					btnResetFilters.Focus();
					return true;
				}

				if (this.ActiveControl == btnExport)
				{
					btnExportPDF.Focus();
					return true;
				}

				if (this.ActiveControl == btnPrintReport)
				{
					btnExport.Focus();
					return true;
				}


				// Controls outside the chain, such as the from date or the grid, go back through
				// SelectNextControl with forward=false, tab stops only, nested controls included
				// and wrap-around on.
				SelectNextControl(this.ActiveControl, false, true, true, true);
				return true;
			}

			return base.ProcessDialogKey(keyData);
		}
		
		// 🔷 Helper
		private void FocusLedgerGrid()
		{
			// With rows and columns present, selects row 0 in the first column that is visible in
			// collection order, not in DisplayIndex order. In the per-ledger view that is colDate,
			// which ApplyGridSettings shows third. In the summary view it is colLedgerName. An
			// empty grid only gets focus.
			if (dgvLedgerReport.Rows.Count > 0 &&
				dgvLedgerReport.Columns.Count > 0)
			{
				dgvLedgerReport.Focus();
				dgvLedgerReport.ClearSelection();

				// Target: First Visible Column
				int visibleColIdx = dgvLedgerReport.Columns.Cast<DataGridViewColumn>()
					.First(c => c.Visible).Index;

				// Target: First Row
				dgvLedgerReport.CurrentCell =
					dgvLedgerReport.Rows[0].Cells[visibleColIdx];
				dgvLedgerReport.Rows[0].Selected = true;
			}
			else
			{
				dgvLedgerReport.Focus();
			}
		}

		// 🔑 Common: Prefix Auto Select

		private void EnableComboAutoSelect(ComboBox cmb)
		{
			// With built-in autocomplete off, all matching is done by ComboBox_KeyUp_Common. The
			// DropDown style keeps the text editable so the user can type.
			cmb.AutoCompleteMode = AutoCompleteMode.None;
			cmb.AutoCompleteSource = AutoCompleteSource.ListItems;
			cmb.DropDownStyle = ComboBoxStyle.DropDown;

			// 🔥 CRITICAL FIX: REMOVE first to avoid duplicate handlers
			cmb.KeyUp -= ComboBox_KeyUp_Common;

			// ✅ Attach only ONCE
			cmb.KeyUp += ComboBox_KeyUp_Common;
		}
		/// <summary>
		/// After each key release, finds the first item whose display text starts with the typed
		/// text, ignoring case. It selects that item and highlights the part not yet typed, so the
		/// next key press replaces it. The "All" item counts too, so typing "a" can select it.
		/// </summary>
		private void ComboBox_KeyUp_Common(object sender, KeyEventArgs e)
		{
			ComboBox cmb = sender as ComboBox;

			// Shift let go after a capital letter: its KeyUp took the whole match as typed and put the caret at its end.
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
				e.KeyCode == Keys.Left || e.KeyCode == Keys.Right ||
				e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab || e.KeyCode == Keys.ShiftKey ||
				e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
			{
				return;
			}

			// The text here is the whole box text. When an earlier match left a highlighted tail,
			// the new key has already replaced it.
			string typed = cmb.Text;   // jis se tum likh raho
			if (string.IsNullOrWhiteSpace(typed))
				return;

			int matchIndex = -1;

			// Exact prefix search
			for (int i = 0; i < cmb.Items.Count; i++)
			{
				string itemText =
					cmb.GetItemText(cmb.Items[i]);   // ComboxBox.Items ko text me convert

				if (itemText.StartsWith(typed, System.StringComparison.OrdinalIgnoreCase))
				{
					matchIndex = i;
					break;
				}
			}

			// With no match, the typed text and the current selection are left as they are.
			if (matchIndex >= 0)
			{
				// Changing SelectedIndex fires cmbLedgerName_SelectedIndexChanged. Unless
				// _isLoadingForm is set, each matching key press reloads the report.
				cmb.SelectedIndex = matchIndex;

				// Cursor position/our select karao
				cmb.SelectionStart = typed.Length;
				// For items "All" and "Bank", typing "ba" selects "Bank". The caret goes to
				// position 2 and the highlight covers 4 − 2 = 2 characters, "nk".
				cmb.SelectionLength = cmb.Text.Length - typed.Length;
				cmb.DroppedDown = true;

			}
		}


		/// <summary>
		/// Builds every column by hand, with AutoGenerateColumns off, so only these columns bind,
		/// each through its DataPropertyName. The column names are the keys used by
		/// ApplyGridSettings, dgvLedgerReport_CellFormatting and dgvLedgerReport_CellDoubleClick,
		/// so a rename must be made in all of them. Hidden colLedgerId gives the drill-down its
		/// ledger id.
		/// </summary>
		private void SetupLedgerGrid()
		{
			dgvLedgerReport.Columns.Clear();
			dgvLedgerReport.AutoGenerateColumns = false;

			// 🔹 Hidden LedgerId
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colLedgerId",
				DataPropertyName = "LedgerId",
				Visible = false
			});

			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colDate",
				HeaderText = "Date",
				DataPropertyName = "Date",
				DefaultCellStyle = new DataGridViewCellStyle
				{
					Format = "dd-MM-yyyy"
				}
			});


			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colLedgerName",
				HeaderText = "Ledger Name",
				DataPropertyName = "LedgerName"
			});

			// ✅ NEW (Transaction Type)
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colTransactionType",
				HeaderText = "Transaction Type",
				DataPropertyName = "TransactionType"
			});



			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colReferenceNo",
				HeaderText = "Reference No",
				DataPropertyName = "ReferenceNo"
			});

			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colDescription",
				HeaderText = "Description",
				DataPropertyName = "Description"
			});

			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colDebitAmount",
				HeaderText = "Debit Amount",
				DataPropertyName = "DebitAmount",
				DefaultCellStyle = new DataGridViewCellStyle
				{
					Format = "N2",
					Alignment = DataGridViewContentAlignment.MiddleRight
				}
			});

			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colCreditAmount",
				HeaderText = "Credit Amount",
				DataPropertyName = "CreditAmount",
				DefaultCellStyle = new DataGridViewCellStyle
				{
					Format = "N2",
					Alignment = DataGridViewContentAlignment.MiddleRight
				}
			});

			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colBalance",
				HeaderText = "Balance",
				DataPropertyName = "Balance",
				DefaultCellStyle = new DataGridViewCellStyle
				{
					Format = "N2",
					Alignment = DataGridViewContentAlignment.MiddleRight
				}
			});


			// This N2 format never shows for numeric values, because
			// dgvLedgerReport_CellFormatting replaces them with its own three-decimal Dr/Cr text
			// and sets FormattingApplied.
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colFineGold",
				HeaderText = "Fine Gold /gm (Dr/Cr)",
				DataPropertyName = "FineGold",
				DefaultCellStyle = new DataGridViewCellStyle
				{
					Format = "N2",
					Alignment = DataGridViewContentAlignment.MiddleRight
				}
			});

			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colFineSilver",
				HeaderText = "Fine Silver /gm (Dr/Cr)",
				DataPropertyName = "FineSilver",
				DefaultCellStyle = new DataGridViewCellStyle
				{
					Format = "N2",
					Alignment = DataGridViewContentAlignment.MiddleRight
				}
			});

			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colDays",
				HeaderText = "Days Since Last Transaction",
				DataPropertyName = "DaysSinceLastTransaction",
				DefaultCellStyle = new DataGridViewCellStyle
				{
					Alignment = DataGridViewContentAlignment.MiddleCenter
				}
			});

			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colSourceVoucherNo",
				HeaderText = "Source Voucher No",
				DataPropertyName = "SourceVoucherNo",
				Visible = false
			});

		}

		/// <summary>
		/// Writes a 1-based serial number, centered in each row's header area. Row index 0 shows
		/// "1", and the number follows display position, not any data value.
		/// </summary>
		private void dgvLedgerReport_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			var grid = (DataGridView)sender;

			string rowNumber = (e.RowIndex + 1).ToString();

			using (var centerFormat = new StringFormat
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			})
			{
				var headerBounds = new Rectangle(
					e.RowBounds.Left,
					e.RowBounds.Top,
					grid.RowHeadersWidth,
					e.RowBounds.Height
				);

				e.Graphics.DrawString(
					rowNumber,
					this.Font,                       // ⚡ safer than grid.Font
					SystemBrushes.ControlText,
					headerBounds,
					centerFormat
				);
			}
		}
		/// <summary>
		/// Handles only the top-left corner cell at (-1, -1). It paints the background, writes
		/// "S.No" and sets Handled so the default painting is skipped. All other cells paint as
		/// usual.
		/// </summary>
		private void dgvLedgerReport_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			// Check if it is the Row Header of the Column Header (Top-Left Corner)
			if (e.RowIndex == -1 && e.ColumnIndex == -1)
			{
				e.PaintBackground(e.ClipBounds, true);

				// Draw "S.No" text
				using (var sf = new StringFormat())
				{
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Center;

					e.Graphics.DrawString("S.No",
						e.CellStyle.Font,
						Brushes.Black,
						e.CellBounds,
						sf);
				}

				e.Handled = true; // We handled this cell
			}
		}

		/// <summary>
		/// Puts the four buttons in one row below the grid, from left to right. Each starts at the
		/// previous button's Right plus the gap. With the designer's 165-pixel PDF button, Reset
		/// starts at left + 165 + gap.
		/// </summary>
		private void AlignButtonsLeft()
		{
			int left = this.Px(20);
			int gap = this.Px(10);
			int top = dgvLedgerReport.Bottom + this.Px(40);

			btnExportPDF.Location = new Point(left, top);
			btnResetFilters.Location = new Point(btnExportPDF.Right + gap, top);
			btnExport.Location = new Point(btnResetFilters.Right + gap, top);
			btnPrintReport.Location = new Point(btnExport.Right + gap, top);
		}

		/// <summary>
		/// Builds a column set for summaries only. It has no date, transaction type, reference,
		/// description or ledger-id column, and it reuses the same column names as SetupLedgerGrid.
		/// </summary>
		private void SetupSummaryGrid()
		{
			dgvLedgerReport.Columns.Clear();
			dgvLedgerReport.AutoGenerateColumns = false;

			// Ledger Name
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colLedgerName",
				HeaderText = "Ledger Name",
				DataPropertyName = "LedgerName"
			});

			// Fine Gold
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colFineGold",
				HeaderText = "Fine Gold /gm (Dr/Cr)",
				DataPropertyName = "FineGold",
				DefaultCellStyle = new DataGridViewCellStyle
				{
					Alignment = DataGridViewContentAlignment.MiddleRight
				}

			});

			// Fine Silver
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colFineSilver",
				HeaderText = "Fine Silver /gm (Dr/Cr)",
				DataPropertyName = "FineSilver",
				DefaultCellStyle = new DataGridViewCellStyle
				{
					Alignment = DataGridViewContentAlignment.MiddleRight
				}
			});

			// Days
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colDays",
				HeaderText = "Days Since Last Transaction",
				DataPropertyName = "DaysSinceLastTransaction"
			});

			// Credit
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colCreditAmount",
				HeaderText = "Credit Amount",
				DataPropertyName = "CreditAmount",
				DefaultCellStyle = new DataGridViewCellStyle { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight }
			});

			// Debit
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colDebitAmount",
				HeaderText = "Debit Amount",
				DataPropertyName = "DebitAmount",
				DefaultCellStyle = new DataGridViewCellStyle { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight }
			});

			// Balance
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colBalance",
				HeaderText = "Balance",
				DataPropertyName = "Balance",
				DefaultCellStyle = new DataGridViewCellStyle { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight }
			});

			// Fine Gold
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colFineGold",
				HeaderText = "Fine Gold (Dr/Cr)",
				DataPropertyName = "FineGold",
				DefaultCellStyle = new DataGridViewCellStyle { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight }
			});

			// Fine Silver
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colFineSilver",
				HeaderText = "Fine Silver (Dr/Cr)",
				DataPropertyName = "FineSilver",
				DefaultCellStyle = new DataGridViewCellStyle { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight }
			});

			// Hidden/Voucher (optional, usually not needed in summary but keeping for binding safety if service returns it)
			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colSourceVoucherNo",
				HeaderText = "SourceVoucherNo",
				DataPropertyName = "SourceVoucherNo",
				Visible = false
			});


			// -------------------- DAYS --------------------

			dgvLedgerReport.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "colDays",
				HeaderText = "Days Since Last Transaction",
				DataPropertyName = "DaysSinceLastTransaction",
				DefaultCellStyle = new DataGridViewCellStyle
				{
					Alignment = DataGridViewContentAlignment.MiddleCenter
				}
			});
		}


		// ------------------------------

		private void btnSearch_Click(object sender, EventArgs e)
		{
			// Reloads the report with the current dates and ledger choice.
			LoadLedgerReport();
		}


		/// <summary>
		/// Unlike LoadLedgerDropdown, this binds the ledgers without an "All" item and does not set
		/// _isLoadingForm. The selection changes it causes go through
		/// cmbLedgerName_SelectedIndexChanged unless the flag is already set.
		/// </summary>
		private void LoadAllLedgers()
		{
			var ledgers = _ledgerService.GetAllLedgers();

			cmbLedgerName.DataSource = null;
			cmbLedgerName.DisplayMember = "Name";
			cmbLedgerName.ValueMember = "Id";
			cmbLedgerName.DataSource = ledgers;
			cmbLedgerName.SelectedIndex = -1;
		}

		/// <summary>
		/// Both dates go to today, not to the one-month default set on load. If a ledger was
		/// selected, clearing the combo fires the selection handler and reloads first. The
		/// DataSource = null that follows then leaves the grid empty either way, while the
		/// hand-built columns stay.
		/// </summary>
		private void btnResetFilters_Click(object sender, EventArgs e)
		{
			dtFromDate.Value = DateTime.Today;
			dtToDate.Value = DateTime.Today;
			cmbLedgerName.SelectedIndex = -1;
			dgvLedgerReport.DataSource = null;
		}
		/// <summary>
		/// Row 1 of the sheet holds the headers and grid row n goes to sheet row n + 2. Every
		/// column is written, hidden ones included, in collection order rather than display order.
		/// Values are the raw cell values, so the Dr/Cr text from dgvLedgerReport_CellFormatting is
		/// not in the file. If the dialog is cancelled, the workbook is built but never saved.
		/// </summary>
		private void btnExport_Click(object sender, EventArgs e)
		{
			using var workbook = new XLWorkbook();
			var ws = workbook.Worksheets.Add("Daily Transactions");

			// ✅ Header Row
			for (int col = 0; col < dgvLedgerReport.Columns.Count; col++)
				ws.Cell(1, col + 1).Value = dgvLedgerReport.Columns[col].HeaderText;

			// ✅ Data Rows
			for (int row = 0; row < dgvLedgerReport.Rows.Count; row++)
			{
				for (int col = 0; col < dgvLedgerReport.Columns.Count; col++)
					ws.Cell(row + 2, col + 1).Value =
						dgvLedgerReport.Rows[row].Cells[col].Value?.ToString();
			}

			// ✅ Save Excel
			var sfd = new SaveFileDialog();
			sfd.Filter = "Excel Files|*.xlsx";
			sfd.FileName = "LedgerReport.xlsx";

			if (sfd.ShowDialog() == DialogResult.OK)
			{
				workbook.SaveAs(sfd.FileName);
				MessageBox.Show("Excel Export Successful!");
			}
		}

		/// <summary>
		/// UtilityHelper.PrintGridRows gets the document before the dialog opens, so whatever it
		/// sets up on doc is in place when Print runs. Nothing prints unless the dialog returns OK.
		/// </summary>
		private void btnPrintReport_Click(object sender, EventArgs e)
		{
			PrintDialog pd = new PrintDialog();
			PrintDocument doc = new PrintDocument();

			pd.Document = doc;

			UtilityHelper.PrintGridRows(doc, dgvLedgerReport);

			if (pd.ShowDialog() == DialogResult.OK)
			{
				doc.Print();
			}
		}

		// -------------------------------------------------------------
		// EXPORT PDF (Excel Jaisa - Auto Columns + Centered Table)
		// -------------------------------------------------------------
		private void btnExportPDF_Click(object sender, EventArgs e)
		{
			// One PDF column is made per grid column, hidden ones included. Header cells go in
			// first, then every cell's raw value, with null written as an empty string. So, as in
			// the Excel export, balances show no Dr/Cr suffix.
			if (dgvLedgerReport.Rows.Count == 0)
			{
				MessageBox.Show("No data available to export.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// PDF Table
			var table = new PdfPTable(dgvLedgerReport.Columns.Count);
			table.WidthPercentage = 100;

			// Add Headers
			foreach (DataGridViewColumn col in dgvLedgerReport.Columns)
			{
				table.AddCell(new Phrase(col.HeaderText));
			}

			// Add Rows
			foreach (DataGridViewRow row in dgvLedgerReport.Rows)
			{
				if (row.IsNewRow) continue;

				foreach (DataGridViewCell cell in row.Cells)
				{
					table.AddCell(cell.Value?.ToString() ?? "");
				}
			}

			// Save PDF
			SaveFileDialog sfd = new SaveFileDialog
			{
				Filter = "PDF (*.pdf)|*.pdf",
				FileName = "LedgerReport.pdf"
			};

			if (sfd.ShowDialog() == DialogResult.OK)
			{
				using (FileStream stream = new FileStream(sfd.FileName, FileMode.Create))
				{
					// A4 turned to landscape, with 10-point margins on every side.
					Document doc = new Document(PageSize.A4.Rotate(), 10f, 10f, 10f, 10f);
					// The writer must be tied to the document and stream before Open. Close runs
					// inside the using block, so the PDF is finished before the stream is
					// disposed.
					PdfWriter.GetInstance(doc, stream);

					doc.Open();

					// Title
					var titleFont = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 18);
					var title = new Paragraph("Ledger Report", titleFont)
					{
						Alignment = Element.ALIGN_CENTER,
						SpacingAfter = 10
					};

					doc.Add(title);
					doc.Add(table);
					doc.Close();
				}

				MessageBox.Show("PDF exported successfully.", "Success",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		private void dgvLedgerReport_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// Row headers already show serial numbers.
		}

		/// <summary>
		/// Fine gold and fine silver: zero shows blank. Other values show three decimals with "Dr"
		/// when the row's debit is above 0, else "Cr" when its credit is above 0. For example, 12.5
		/// with debit 1000 shows "12.500  Dr". Balance: zero shows "0.00", a positive value is
		/// marked Dr and a negative one shows its absolute value marked Cr, so −2500.5 shows
		/// "2500.50 Cr". Setting FormattingApplied stops the column's N2 format being applied on
		/// top. Values that do not parse keep the column format.
		/// </summary>
		private void dgvLedgerReport_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			var grid = dgvLedgerReport;
			var colName = grid.Columns[e.ColumnIndex].Name;

			// ----------------- FINE GOLD/SILVER DR/CR -----------------
			if (colName == "colFineGold" || colName == "colFineSilver")
			{
				if (e.Value != null && decimal.TryParse(e.Value.ToString(), out decimal val))
				{
					if (val == 0)
					{
						e.Value = "";
					}
					else
					{
						var row = grid.Rows[e.RowIndex];
						decimal debit = row.Cells["colDebitAmount"].Value != null ? Convert.ToDecimal(row.Cells["colDebitAmount"].Value) : 0;
						decimal credit = row.Cells["colCreditAmount"].Value != null ? Convert.ToDecimal(row.Cells["colCreditAmount"].Value) : 0;

						string suffix = debit > 0 ? "Dr" : (credit > 0 ? "Cr" : "");
						e.Value = $"{val:0.000}  {suffix}";
					}
					e.FormattingApplied = true;
				}
			}

			// ----------------- RUNNING BALANCE DR/CR -----------------
			if (colName == "colBalance")
			{
				if (e.Value != null && decimal.TryParse(e.Value.ToString(), out decimal val))
				{
					if (val == 0)
					{
						e.Value = "0.00";
					}
					else
					{
						// Zero is handled above, so only positive balances reach the Dr branch.
						string suffix = val >= 0 ? "Dr" : "Cr";
						e.Value = $"{Math.Abs(val):0.00} {suffix}";
					}
					e.FormattingApplied = true;
				}
			}
		}





		/// <summary>
		/// Any exception in the steps below, including a voucher form missing from the service
		/// provider, ends in the error message box.
		/// </summary>
		private void dgvLedgerReport_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// 🔒 Header row safe
				if (e.RowIndex < 0)
					return;

				var row = dgvLedgerReport.Rows[e.RowIndex];
				// Convert.ToString gives an empty string for a null cell, which sends the row down
				// the drill-down branch.
				string transType = Convert.ToString(row.Cells["colTransactionType"].Value)?.Trim();

				// ====================================================
				// DEFAULT BEHAVIOR: DRILL DOWN INTO LEDGER
				// ====================================================
				if (string.IsNullOrEmpty(transType) || transType.Equals("Summary", StringComparison.OrdinalIgnoreCase))
				{
					// The row's ledger id becomes the combo selection while the flag is set, so
					// only the explicit LoadLedgerReport call reloads. For example, a summary row
					// with LedgerId 7 selects item Id 7 and reloads in the per-ledger layout.
					int ledgerId = Convert.ToInt32(row.Cells["colLedgerId"].Value);

					_isLoadingForm = true;
					cmbLedgerName.SelectedValue = ledgerId;
					_isLoadingForm = false;

					LoadLedgerReport();
					return;
				}

				// ====================================================
				// OPENING BALANCE CHECK
				// ====================================================
				if (transType.Equals("Opening", StringComparison.OrdinalIgnoreCase))
				{
					MessageBox.Show("Opening Balance Entry", "Information",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// ====================================================
				// VOUCHER NO – MANDATORY
				// ====================================================
				string referenceNo = Convert.ToString(row.Cells["colReferenceNo"].Value)?.Trim();

				if (string.IsNullOrWhiteSpace(referenceNo))
				{
					MessageBox.Show("Source Voucher No not found.");
					return;
				}


				// parse voucher no
				if (!int.TryParse(referenceNo, out int voucherNo))
				{
					MessageBox.Show("Voucher No is not valid.");
					return;
				}

				// ====================================================
				// OPEN FORM
				// ====================================================
				Form openedForm = null;

				// The type is lowercased first, so "Sales" and "sale" both open the sale form. Any
				// spelling not listed gets a message and opens nothing.
				switch (transType.ToLower())
				{
					case "sale":
					case "sales":
						var salePos = _serviceProvider.GetRequiredService<SaleProductForm>();
						salePos.SetVoucherNo(voucherNo);
						openedForm = salePos;
						break;

					case "purchase":
						var purchasePos = _serviceProvider.GetRequiredService<PurchaseProductsForm>();
						purchasePos.SetVoucherNo(voucherNo);
						openedForm = purchasePos;
						break;

					case "payment":
					case "payment received":
					case "payment given":
						var paymentVoucher = _serviceProvider.GetRequiredService<PaymentVoucherForm>();
						paymentVoucher.SetVoucherNo(voucherNo);
						openedForm = paymentVoucher;
						break;

					case "receipt":
					case "recipt":
						var receiptVoucher = _serviceProvider.GetRequiredService<ReceiptVoucherForm>();
						receiptVoucher.SetVoucherNo(voucherNo);
						openedForm = receiptVoucher;
						break;

					case "transfer":
						var transferForm = _serviceProvider.GetRequiredService<TransferVoucherForm>();
						transferForm.SetVoucherNo(voucherNo);
						openedForm = transferForm;
						break;

					default:
						MessageBox.Show("Mapped form not found for : " + transType);
						return;
				}

				if (openedForm != null)
				{
					// ShowDialog blocks until the voucher form closes, and the report then reloads
					// to show any changes made there.
					openedForm.ShowDialog();
					LoadLedgerReport();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error while opening voucher : " + ex.Message);
			}
		}



		/// <summary>
		/// Each real change of the selected item reloads the report, including matches picked while
		/// typing, unless _isLoadingForm is set.
		/// </summary>
		private void cmbLedgerName_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skip auto load when form loading time
			if (_isLoadingForm)
				return;

			LoadLedgerReport();
		}

		private void dgvLedgerReport_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{

		}
    }
}
