/*
 * Shows and edits one match's result in a modal dialog. The constructor loads player names, set
 * scores, status, referee and the category's short-set and long tie-break options into controls.
 * Typing a game score fires SetsTextChanged, which lets CalcScore fill in the opponent's games and
 * clear a tie-break that was not needed; CalcResult then rederives the winner from sets won.
 * SetsKeyDown limits keys to digits and editing keys, and moves focus between the nine boxes by
 * their Tag numbers. Only Button1Click writes anything back, to the Match held in _match and to
 * the category settings; cancelling leaves both unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using pt;

namespace TournamentsPlanner
{
	/// <summary>
	/// Dialog for one match result. Each set is a column of three boxes named setXY, X the set and
	/// Y the row: first player's games, second player's games, tie-break.
	/// </summary>
	public class MatchResult : Form
	{
		/// <summary>
		/// Edited only by Button1Click; the change and key handlers touch controls alone.
		/// </summary>
		private readonly Match _match;
		/// <summary>
		/// Used only to fill the referee list; on accept the referee is found again from the box's
		/// text through GetRefereeId.
		/// </summary>
		private readonly Dictionary<int, Referee> _referees;
		private readonly List<TextBox> _rezults;
		private IContainer components;

		private Label pl11;
		private Label pl21;

		private TextBox set11;
		private TextBox set12;
		private TextBox set13;
		private TextBox set21;
		private TextBox set22;
		private TextBox set23;
		private TextBox set31;
		private TextBox set32;
		private TextBox set33;

		private RadioButton radioButton1;
		private RadioButton winPl1;
		private RadioButton winPl2;
		private ComboBox referee;
		private TextBox Status;
		private Label pl12;
		private Label pl22;
		private CheckBox isLongTieBreak;
		private CheckBox isShortSets;
		private Panel sets;

		/// <summary>
		/// catId is the category used to look up the two players; the short-set and long tie-break
		/// options come from the match's own category, found by its id.
		/// </summary>
		public MatchResult(ref Match m, int catId)
		{
			_match = m;
			// From here on the nine boxes carry their TextChanged handlers, so every score the
			// constructor writes below runs CalcScore and CalcResult.
			InitializeComponent();

			winPl1.Text = m.Player1 == "X" ? "X" : Singleton.Instance.Tournament.GetPlayerByPass(catId, m.Player1).ToString().Replace(" / ", "\n");
			winPl2.Text = m.Player2 == "X" ? "X" : Singleton.Instance.Tournament.GetPlayerByPass(catId, m.Player2).ToString().Replace(" / ", "\n");

			char[] separator = "/".ToCharArray();
			// Splits at most once: "A / B" gives two trimmed labels, and a later "/" stays in the
			// second part. A name without "/" fills only the first label, untrimmed.
			var team1 = m.Team1.Split(separator, 2);
			var team2 = m.Team2.Split(separator, 2);
			if (team1.Length > 1)
			{
				pl11.Text = team1[0].Trim();
				pl12.Text = team1[1].Trim();
			}
			else
			{
				pl11.Text = m.Team1;
			}
			if (team2.Length > 1)
			{
				pl21.Text = team2[0].Trim();
				pl22.Text = team2[1].Trim();
			}
			else
			{
				pl21.Text = m.Team2;
			}
			// Index i is set i's first score, 3+i its second and 6+i its tie-break; the
			// constructor and Button1Click both rely on this order.
			_rezults = new List<TextBox>
			               {
												 set11, set21, set31,
												 set12, set22, set32,
												 set13, set23, set33
			               };
			// "X" marks a bye, so no scores can be entered and no winner is derived.
			if (m.Player1 == "X" || m.Player2 == "X")
			{
				foreach (var box in _rezults) box.Enabled = false;
				// The real player's button is the only winner option left enabled.
				if (m.Player1 == "X") winPl1.Enabled = false;
				if (m.Player2 == "X") winPl2.Enabled = false;
				radioButton1.Enabled = false;
			}
			else
			{
				var sets = m.GetSets();
				for (var i = 0; i < 3; i++)
				{
					// A set not played (0-0) is shown as empty boxes, and Button1Click saves an empty
					// box as zero. A played set shows its 0, so the change handler does not fill it.
					var notPlayed = sets[i].score1 == 0 && sets[i].score2 == 0;
					_rezults[i].Text = notPlayed ? "" : sets[i].score1.ToString();
					// Writing score1 first lets the handler fill this box from the limit, and this
					// line then overwrites that value with the stored score. The tie-break is
					// written last, so any clearing the handler does has already run.
					_rezults[3+i].Text = notPlayed ? "" : sets[i].score2.ToString();
					_rezults[6+i].Text = sets[i].tieBreak == 0 ? "" : sets[i].tieBreak.ToString();
				}
			}
			Status.Text = _match.matchStatus;

			_referees = Singleton.Instance.Tournament.GetReferees();
			referee.Text = Singleton.Instance.Tournament.GetReferee(_match.RefereeId)._toString();
			foreach (var r in _referees.Values)
				referee.Items.Add(r._toString());

			var matchCatId = Singleton.Instance.Tournament.GetMatchCategory(_match.MatchId);
			isShortSets.Checked = Singleton.Instance.Tournament.IsShortSets(matchCatId);
			isLongTieBreak.Checked = Singleton.Instance.Tournament.IsLongTieBreak(matchCatId);

			// The stored winner overrides the one CalcResult derived while the scores were loaded;
			// a winner matching neither player selects the undetermined option.
			if (_match.Winner == m.Player1)
				winPl1.Checked = true;
			else if (_match.Winner == m.Player2)
				winPl2.Checked = true;
			else
				radioButton1.Checked = true;
		}

		/// <summary>
		/// Edits to any set rederive the winner.
		/// </summary>
		private void SetsTextChanged(object sender, EventArgs e)
		{
			var tb = (TextBox)sender;
			if (tb != null)
			{
				// The tie-break boxes share this handler but have no case, so editing them derives
				// nothing.
				switch (tb.Name)
				{
					case "set11":
						CalcScore(set11, set12, set13);
						CalcResult();
						break;
					case "set12":
						CalcScore(set12, set11, set13);
						CalcResult();
						break;
					case "set21":
						CalcScore(set21, set22, set23);
						CalcResult();
						break;
					case "set22":
						CalcScore(set22, set21, set23);
						CalcResult();
						break;
					case "set31":
						CalcScore(set31, set32, set33);
						CalcResult();
						break;
					case "set32":
						CalcScore(set32, set31, set33);
						CalcResult();
						break;
				}
			}
		}

		private void CalcResult()
		{
			// Only sets with both boxes filled count. For 6-4, 3-6, 7-5 the counts are 2 and 1, so
			// the first player wins.
			var setsWon1 = 0;
			var setsWon2 = 0;
			if (set11.Text != "" && set12.Text != "")
			{
				if (Convert.ToInt32(set11.Text) > Convert.ToInt32(set12.Text))
					setsWon1++;
				else
					setsWon2++;
			}
			if (set21.Text != "" && set22.Text != "")
			{
				if (Convert.ToInt32(set21.Text) > Convert.ToInt32(set22.Text))
					setsWon1++;
				else
					setsWon2++;
			}
			if (set31.Text != "" && set32.Text != "")
			{
				if (Convert.ToInt32(set31.Text) > Convert.ToInt32(set32.Text))
					setsWon1++;
				else
					setsWon2++;
			}
			// Two sets won decide the match; otherwise the undetermined option is selected. An
			// equal set score counts for the second player.
			if (setsWon1 >= 2)
				winPl1.Checked = true;
			else if (setsWon2 >= 2)
				winPl2.Checked = true;
			else
				radioButton1.Checked = true;

		}

		private void CalcScore(TextBox games, TextBox opponentGames, TextBox tieBreak)
		{
			// A typed value above the limit still fills limit plus one: typing 8 with limit 6
			// gives 6 - 8 = -2, so the opponent gets 7. With the long tie-break, typing 7 in the
			// third set gives 10.
			var scoreLimit = isShortSets.Checked ? 4 : 6;
			// Only the third set uses the long tie-break limit of 10.
			if (games.Name == "set31" || games.Name == "set32") scoreLimit = isLongTieBreak.Checked ? 10 : scoreLimit;
			// Fills the opponent's games only into an empty box, or over a 10 in a long tie-break.
			// With limit 6, typing 4 gives 6 and typing 5 or 6 gives 7; with short sets, 3 gives
			// 5. Writing opponentGames raises its own TextChanged with the roles swapped.
			if (games.Text != "")
				if (opponentGames.Text == "" || scoreLimit==10 && opponentGames.Text=="10")
					opponentGames.Text = scoreLimit - Convert.ToInt32(games.Text) >= 2 ? scoreLimit.ToString() : (scoreLimit + 1).ToString();
			// A two-game margin means no tie-break was played, so 6-4 clears the tie-break box and
			// 7-6 keeps it.
			if (games.Text != "" && opponentGames.Text != "" && Math.Abs(Convert.ToInt32(games.Text) - Convert.ToInt32(opponentGames.Text)) >= 2)
				tieBreak.Text = "";
		}

		private void Button1Click(object sender, EventArgs e)
		{
			// The referee is resolved from the box's text, whether it was picked from the list or
			// typed.
			_match.RefereeId = Singleton.Instance.Tournament.GetRefereeId(referee.Text);
			_match.matchStatus = Status.Text;
			var sets = _match.GetSets();
			for (var i = 0; i < 3; i++)
			{
				sets[i].score1 = _rezults[i].Text != "" ? Convert.ToInt32(_rezults[i].Text) : 0;
				sets[i].score2 = _rezults[3+i].Text != "" ? Convert.ToInt32(_rezults[3+i].Text) : 0;
				sets[i].tieBreak = _rezults[6 + i].Text != "" ? Convert.ToInt32(_rezults[6 + i].Text) : 0;
			}
			// SetWinner gets 1 or 2 for the players, and 0 when the undetermined option is
			// selected.
			if (winPl1.Checked)
				_match.SetWinner(1);
			else if (winPl2.Checked)
				_match.SetWinner(2);
			else
				_match.SetWinner(0);
			// Short sets and long tie-break are stored per category, so they apply to every match
			// in it.
			var catId = Singleton.Instance.Tournament.GetMatchCategory(_match.MatchId);
			Singleton.Instance.Tournament.SetLongTieBreak(catId, isLongTieBreak.Checked);
			Singleton.Instance.Tournament.SetShortSets(catId, isShortSets.Checked);
			// Setting DialogResult closes the modal dialog. The Cancel button closes it with
			// Cancel and skips all of the writes above.
			DialogResult = DialogResult.OK;
		}

		private void SetsKeyDown(object sender, KeyEventArgs e)
		{
			// Mono's click can leave the caret past the end of a short score; the key would then throw.
			if (((TextBox)sender).SelectionStart > ((TextBox)sender).TextLength)
				((TextBox)sender).Select(((TextBox)sender).TextLength, 0);
			// With Shift a digit key types a symbol, which is no score.
			if (e.Shift && e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.D9)
				e.SuppressKeyPress = true;
			// Left and right leave the box only once the caret is at its start or end.
			if ((e.KeyValue == (int)Keys.Left && ((TextBox)sender).SelectionStart != 0) || (e.KeyValue == (int)Keys.Right && ((TextBox)sender).SelectionStart != ((TextBox)sender).TextLength))
				return;
			// Arrow keys switch box; digits, numpad digits, Backspace and Delete pass; other keys
			// not listed are suppressed, limiting typed input to digits.
			switch (e.KeyValue)
			{
				case (int)Keys.Left:
				case (int)Keys.Up:
				case (int)Keys.Right:
				case (int)Keys.Down:
					// Up and Down always switch boxes; Left and Right reach this line only at the
					// caret's edge.
					SetsSwitch((TextBox)sender, e.KeyValue);
					break;
				case (int)Keys.Back:
				case (int)Keys.Delete:
				case (int)Keys.D0:
				case (int)Keys.D1:
				case (int)Keys.D2:
				case (int)Keys.D3:
				case (int)Keys.D4:
				case (int)Keys.D5:
				case (int)Keys.D6:
				case (int)Keys.D7:
				case (int)Keys.D8:
				case (int)Keys.D9:
				case (int)Keys.NumPad0:
				case (int)Keys.NumPad1:
				case (int)Keys.NumPad2:
				case (int)Keys.NumPad3:
				case (int)Keys.NumPad4:
				case (int)Keys.NumPad5:
				case (int)Keys.NumPad6:
				case (int)Keys.NumPad7:
				case (int)Keys.NumPad8:
				case (int)Keys.NumPad9:
				// NumLock and Shift pass on their own; a Shift-digit combination was already
				// suppressed above.
				case (int)Keys.NumLock:
				case (int)Keys.Shift:
					break;
				default:
					e.SuppressKeyPress = true;
					break;
			}
		}

		private void SetsSwitch(TextBox t, int keyValue)
		{
			// Tags number the boxes 1–9 down each set column. Up and down step one row, crossing
			// column ends; left and right step three to the same row of the adjacent set. A target
			// outside 1–9 leaves focus unchanged.
			int next = Convert.ToInt32(t.Tag);
			switch (keyValue)
			{
				case (int)Keys.Up:
					next--;
					break;
				case (int)Keys.Down:
					next++;
					break;
				case (int)Keys.Left:
					next-=3;
					break;
				case (int)Keys.Right:
					next+=3;
					break;
			}
			// A target above 9 matches no Tag, so the loop below also leaves focus unchanged. For
			// example, Right from set22 (Tag 5) reaches Tag 8, which is set32, and Up from set21
			// (Tag 4) reaches set13.
			if (next <= 0) return;
			foreach (Control box in sets.Controls)
				if (Convert.ToInt32(box.Tag) == next)
				{
					box.Focus();
					break;
				}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every score box gets MaxLength 3, a Tag from 1 to 9 and both handlers. button1 is the
		/// AcceptButton and runs Button1Click. Cencel is the CancelButton with DialogResult.Cancel,
		/// so Esc closes the dialog without saving. The form's size is fixed.
		/// </summary>
		private void InitializeComponent()
		{
			this.sets = new System.Windows.Forms.Panel();
			this.set11 = new System.Windows.Forms.TextBox();
			this.set12 = new System.Windows.Forms.TextBox();
			this.set13 = new System.Windows.Forms.TextBox();
			this.set21 = new System.Windows.Forms.TextBox();
			this.set22 = new System.Windows.Forms.TextBox();
			this.set23 = new System.Windows.Forms.TextBox();
			this.set31 = new System.Windows.Forms.TextBox();
			this.set32 = new System.Windows.Forms.TextBox();
			this.set33 = new System.Windows.Forms.TextBox();
			this.pl11 = new System.Windows.Forms.Label();
			this.pl21 = new System.Windows.Forms.Label();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.winPl1 = new System.Windows.Forms.RadioButton();
			this.winPl2 = new System.Windows.Forms.RadioButton();
			this.referee = new System.Windows.Forms.ComboBox();
			this.Status = new System.Windows.Forms.TextBox();
			this.pl12 = new System.Windows.Forms.Label();
			this.pl22 = new System.Windows.Forms.Label();
			this.isLongTieBreak = new System.Windows.Forms.CheckBox();
			this.isShortSets = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
			System.Windows.Forms.Button button1 = new System.Windows.Forms.Button();
			System.Windows.Forms.Button Cencel = new System.Windows.Forms.Button();
			this.sets.SuspendLayout();
			this.SuspendLayout();
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			label3.Location = new System.Drawing.Point(180, 107);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(67, 16);
			label3.TabIndex = 2;
			label3.Text = "Tie-break";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(16, 141);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(41, 13);
			label4.TabIndex = 12;
			label4.Text = "Статус";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(16, 173);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(73, 13);
			label5.TabIndex = 14;
			label5.Text = "Переможець";
			// 
			// label6
			// 
			label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(16, 280);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(37, 13);
			label6.TabIndex = 19;
			label6.Text = "Суддя";
			// 
			// button1
			// 
			button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			button1.Location = new System.Drawing.Point(95, 304);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(75, 23);
			button1.TabIndex = 20;
			button1.Text = "Прийняти";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// Cencel
			// 
			Cencel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			Cencel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Cencel.Location = new System.Drawing.Point(172, 304);
			Cencel.Name = "Cencel";
			Cencel.Size = new System.Drawing.Size(75, 23);
			Cencel.TabIndex = 21;
			Cencel.Text = "Скасувати";
			Cencel.UseVisualStyleBackColor = true;
			// 
			// sets
			// 
			this.sets.Controls.Add(this.set11);
			this.sets.Controls.Add(this.set12);
			this.sets.Controls.Add(this.set13);
			this.sets.Controls.Add(this.set21);
			this.sets.Controls.Add(this.set22);
			this.sets.Controls.Add(this.set23);
			this.sets.Controls.Add(this.set31);
			this.sets.Controls.Add(this.set32);
			this.sets.Controls.Add(this.set33);
			this.sets.Location = new System.Drawing.Point(252, 26);
			this.sets.Name = "sets";
			this.sets.Size = new System.Drawing.Size(75, 100);
			this.sets.TabIndex = 0;
			// 
			// set11
			// 
			this.set11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.set11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.set11.Location = new System.Drawing.Point(0, 0);
			this.set11.MaxLength = 3;
			this.set11.Name = "set11";
			this.set11.Size = new System.Drawing.Size(21, 22);
			this.set11.TabIndex = 3;
			this.set11.Tag = "1";
			this.set11.TextChanged += new System.EventHandler(this.SetsTextChanged);
			this.set11.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetsKeyDown);
			// 
			// set12
			// 
			this.set12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.set12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.set12.Location = new System.Drawing.Point(0, 41);
			this.set12.MaxLength = 3;
			this.set12.Name = "set12";
			this.set12.Size = new System.Drawing.Size(21, 22);
			this.set12.TabIndex = 4;
			this.set12.Tag = "2";
			this.set12.TextChanged += new System.EventHandler(this.SetsTextChanged);
			this.set12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetsKeyDown);
			// 
			// set13
			// 
			this.set13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.set13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.set13.Location = new System.Drawing.Point(0, 78);
			this.set13.MaxLength = 3;
			this.set13.Name = "set13";
			this.set13.Size = new System.Drawing.Size(21, 22);
			this.set13.TabIndex = 5;
			this.set13.Tag = "3";
			this.set13.TextChanged += new System.EventHandler(this.SetsTextChanged);
			this.set13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetsKeyDown);
			// 
			// set21
			// 
			this.set21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.set21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.set21.Location = new System.Drawing.Point(27, 0);
			this.set21.MaxLength = 3;
			this.set21.Name = "set21";
			this.set21.Size = new System.Drawing.Size(21, 22);
			this.set21.TabIndex = 6;
			this.set21.Tag = "4";
			this.set21.TextChanged += new System.EventHandler(this.SetsTextChanged);
			this.set21.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetsKeyDown);
			// 
			// set22
			// 
			this.set22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.set22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.set22.Location = new System.Drawing.Point(27, 41);
			this.set22.MaxLength = 3;
			this.set22.Name = "set22";
			this.set22.Size = new System.Drawing.Size(21, 22);
			this.set22.TabIndex = 7;
			this.set22.Tag = "5";
			this.set22.TextChanged += new System.EventHandler(this.SetsTextChanged);
			this.set22.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetsKeyDown);
			// 
			// set23
			// 
			this.set23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.set23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.set23.Location = new System.Drawing.Point(27, 78);
			this.set23.MaxLength = 3;
			this.set23.Name = "set23";
			this.set23.Size = new System.Drawing.Size(21, 22);
			this.set23.TabIndex = 8;
			this.set23.Tag = "6";
			this.set23.TextChanged += new System.EventHandler(this.SetsTextChanged);
			this.set23.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetsKeyDown);
			// 
			// set31
			// 
			this.set31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.set31.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.set31.Location = new System.Drawing.Point(54, 0);
			this.set31.MaxLength = 3;
			this.set31.Name = "set31";
			this.set31.Size = new System.Drawing.Size(21, 22);
			this.set31.TabIndex = 9;
			this.set31.Tag = "7";
			this.set31.TextChanged += new System.EventHandler(this.SetsTextChanged);
			this.set31.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetsKeyDown);
			// 
			// set32
			// 
			this.set32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.set32.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.set32.Location = new System.Drawing.Point(54, 41);
			this.set32.MaxLength = 3;
			this.set32.Name = "set32";
			this.set32.Size = new System.Drawing.Size(21, 22);
			this.set32.TabIndex = 10;
			this.set32.Tag = "8";
			this.set32.TextChanged += new System.EventHandler(this.SetsTextChanged);
			this.set32.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetsKeyDown);
			// 
			// set33
			// 
			this.set33.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.set33.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.set33.Location = new System.Drawing.Point(54, 78);
			this.set33.MaxLength = 3;
			this.set33.Name = "set33";
			this.set33.Size = new System.Drawing.Size(21, 22);
			this.set33.TabIndex = 11;
			this.set33.Tag = "9";
			this.set33.TextChanged += new System.EventHandler(this.SetsTextChanged);
			this.set33.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetsKeyDown);
			// 
			// pl11
			// 
			this.pl11.AutoSize = true;
			this.pl11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.pl11.Location = new System.Drawing.Point(12, 16);
			this.pl11.Name = "pl11";
			this.pl11.Size = new System.Drawing.Size(0, 16);
			this.pl11.TabIndex = 0;
			// 
			// pl21
			// 
			this.pl21.AutoSize = true;
			this.pl21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.pl21.Location = new System.Drawing.Point(10, 67);
			this.pl21.Name = "pl21";
			this.pl21.Size = new System.Drawing.Size(0, 16);
			this.pl21.TabIndex = 1;
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Location = new System.Drawing.Point(95, 187);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(92, 17);
			this.radioButton1.TabIndex = 15;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "Невизначено";
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// winPl1
			// 
			this.winPl1.AutoSize = true;
			this.winPl1.Location = new System.Drawing.Point(95, 217);
			this.winPl1.Name = "winPl1";
			this.winPl1.Size = new System.Drawing.Size(14, 13);
			this.winPl1.TabIndex = 16;
			this.winPl1.TabStop = true;
			this.winPl1.UseVisualStyleBackColor = true;
			// 
			// winPl2
			// 
			this.winPl2.AutoSize = true;
			this.winPl2.Location = new System.Drawing.Point(95, 247);
			this.winPl2.Name = "winPl2";
			this.winPl2.Size = new System.Drawing.Size(14, 13);
			this.winPl2.TabIndex = 17;
			this.winPl2.TabStop = true;
			this.winPl2.UseVisualStyleBackColor = true;
			// 
			// referee
			// 
			this.referee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.referee.FormattingEnabled = true;
			this.referee.Location = new System.Drawing.Point(95, 277);
			this.referee.Name = "referee";
			this.referee.Size = new System.Drawing.Size(121, 21);
			this.referee.TabIndex = 18;
			// 
			// Status
			// 
			this.Status.Location = new System.Drawing.Point(95, 138);
			this.Status.Name = "Status";
			this.Status.Size = new System.Drawing.Size(121, 20);
			this.Status.TabIndex = 22;
			// 
			// pl12
			// 
			this.pl12.AutoSize = true;
			this.pl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.pl12.Location = new System.Drawing.Point(12, 32);
			this.pl12.Name = "pl12";
			this.pl12.Size = new System.Drawing.Size(0, 16);
			this.pl12.TabIndex = 23;
			// 
			// pl22
			// 
			this.pl22.AutoSize = true;
			this.pl22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.pl22.Location = new System.Drawing.Point(10, 83);
			this.pl22.Name = "pl22";
			this.pl22.Size = new System.Drawing.Size(0, 16);
			this.pl22.TabIndex = 24;
			// 
			// isLongTieBreak
			// 
			this.isLongTieBreak.AutoSize = true;
			this.isLongTieBreak.Location = new System.Drawing.Point(252, 155);
			this.isLongTieBreak.Name = "isLongTieBreak";
			this.isLongTieBreak.Size = new System.Drawing.Size(91, 17);
			this.isLongTieBreak.TabIndex = 26;
			this.isLongTieBreak.Text = "3-й сет до 10";
			this.isLongTieBreak.UseVisualStyleBackColor = true;
			// 
			// isShortSets
			// 
			this.isShortSets.AutoSize = true;
			this.isShortSets.Location = new System.Drawing.Point(252, 132);
			this.isShortSets.Name = "isShortSets";
			this.isShortSets.Size = new System.Drawing.Size(90, 17);
			this.isShortSets.TabIndex = 29;
			this.isShortSets.Tag = "";
			this.isShortSets.Text = "Короткі сети";
			this.isShortSets.UseVisualStyleBackColor = true;
			// 
			// MatchResult
			// 
			this.AcceptButton = button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = Cencel;
			this.ClientSize = new System.Drawing.Size(342, 337);
			this.Controls.Add(this.sets);
			this.Controls.Add(this.isShortSets);
			this.Controls.Add(this.isLongTieBreak);
			this.Controls.Add(this.pl22);
			this.Controls.Add(this.pl12);
			this.Controls.Add(this.Status);
			this.Controls.Add(Cencel);
			this.Controls.Add(button1);
			this.Controls.Add(label6);
			this.Controls.Add(this.referee);
			this.Controls.Add(this.winPl2);
			this.Controls.Add(this.winPl1);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(label5);
			this.Controls.Add(label4);
			this.Controls.Add(label3);
			this.Controls.Add(this.pl21);
			this.Controls.Add(this.pl11);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(348, 365);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(348, 365);
			this.Name = "MatchResult";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Інформація про матч";
			this.sets.ResumeLayout(false);
			this.sets.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
