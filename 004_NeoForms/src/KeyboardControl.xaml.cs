/*
 * Implements an on-screen keyboard with two button grids: a Japanese grid of 65 keys and an
 * English grid of 48 keys, only one of which is visible at a time. The constructor gathers the
 * XAML buttons into two arrays, shows the Japanese grid and labels it with half-width katakana,
 * which matches the field defaults. Setting KeyLayout picks the grid and the label set, and
 * setting SingleByte relabels the current layout in its half-width or full-width form. Each label
 * set is a resource string whose characters are placed one per key, in array order. A click raises
 * UserClick with a KeyboardClickArgs carrying the key's text.
 */
#region Imports

using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace LanvoTor
{
    /// <summary>
    /// KeyboardControl.xaml の相互作用ロジック
    /// </summary>
    public partial class KeyboardControl : System.Windows.Controls.UserControl
    {
        #region Class Declarations

        /// <summary>
        /// Number of Japanese keys; SetKeyContent reads exactly this many characters, so each
        /// Japanese resource string needs at least 65 characters or string indexing throws
        /// IndexOutOfRangeException.
        /// </summary>
        private const int __JP_KEY_COUNT = 65;
        /// <summary>
        /// Number of English keys, including the final space key at index 47; only the first 47
        /// characters of an English resource string are used.
        /// </summary>
        private const int __ENGLISH_KEY_COUNT = 48;

        /// <summary>
        /// Chooses which of the two grids ChangeKeyGridVisible shows; the other is hidden.
        /// </summary>
        private enum EnKeyGridVisible : int
        {
            enJpVisible = 0,
            enEnVisible = 1
        }

        #endregion

        #region Constractors

        /// <summary>
        /// InitializeComponent must run first because it creates the key_ and Ekey_ buttons that
        /// are stored here. The array index of each button is the position of the resource-string
        /// character it will show, so reordering these assignments changes which character appears
        /// on which key.
        /// </summary>
        public KeyboardControl()
        {
            this.InitializeComponent();
            this._btnKeyArray[0] = this.key_0;
            this._btnKeyArray[1] = this.key_1;
            this._btnKeyArray[2] = this.key_2;
            this._btnKeyArray[3] = this.key_3;
            this._btnKeyArray[4] = this.key_4;
            this._btnKeyArray[5] = this.key_5;
            this._btnKeyArray[6] = this.key_6;
            this._btnKeyArray[7] = this.key_7;
            this._btnKeyArray[8] = this.key_8;
            this._btnKeyArray[9] = this.key_9;
            this._btnKeyArray[10] = this.key_10;
            this._btnKeyArray[11] = this.key_11;
            this._btnKeyArray[12] = this.key_12;
            this._btnKeyArray[13] = this.key_13;
            this._btnKeyArray[14] = this.key_14;
            this._btnKeyArray[15] = this.key_15;
            this._btnKeyArray[16] = this.key_16;
            this._btnKeyArray[17] = this.key_17;
            this._btnKeyArray[18] = this.key_18;
            this._btnKeyArray[19] = this.key_19;
            this._btnKeyArray[20] = this.key_20;
            this._btnKeyArray[21] = this.key_21;
            this._btnKeyArray[22] = this.key_22;
            this._btnKeyArray[23] = this.key_23;
            this._btnKeyArray[24] = this.key_24;
            this._btnKeyArray[25] = this.key_25;
            this._btnKeyArray[26] = this.key_26;
            this._btnKeyArray[27] = this.key_27;
            this._btnKeyArray[28] = this.key_28;
            this._btnKeyArray[29] = this.key_29;
            this._btnKeyArray[30] = this.key_30;
            this._btnKeyArray[31] = this.key_31;
            this._btnKeyArray[32] = this.key_32;
            this._btnKeyArray[33] = this.key_33;
            this._btnKeyArray[34] = this.key_34;
            this._btnKeyArray[35] = this.key_35;
            this._btnKeyArray[36] = this.key_36;
            this._btnKeyArray[37] = this.key_37;
            this._btnKeyArray[38] = this.key_38;
            this._btnKeyArray[39] = this.key_39;
            this._btnKeyArray[40] = this.key_40;
            this._btnKeyArray[41] = this.key_41;
            this._btnKeyArray[42] = this.key_42;
            this._btnKeyArray[43] = this.key_43;
            this._btnKeyArray[44] = this.key_44;
            this._btnKeyArray[45] = this.key_45;
            this._btnKeyArray[46] = this.key_46;
            this._btnKeyArray[47] = this.key_47;
            // The constant here equals 48, so key_48 lands in slot 48 like its neighbours.
            this._btnKeyArray[KeyboardControl.__ENGLISH_KEY_COUNT] = this.key_48;
            this._btnKeyArray[49] = this.key_49;
            this._btnKeyArray[50] = this.key_50;
            this._btnKeyArray[51] = this.key_51;
            this._btnKeyArray[52] = this.key_52;
            this._btnKeyArray[53] = this.key_53;
            this._btnKeyArray[54] = this.key_54;
            this._btnKeyArray[55] = this.key_55;
            this._btnKeyArray[56] = this.key_56;
            this._btnKeyArray[57] = this.key_57;
            this._btnKeyArray[58] = this.key_58;
            this._btnKeyArray[59] = this.key_59;
            this._btnKeyArray[60] = this.key_60;
            this._btnKeyArray[61] = this.key_61;
            this._btnKeyArray[62] = this.key_62;
            this._btnKeyArray[63] = this.key_63;
            this._btnKeyArray[64] = this.key_64;

            // Ekey_47 is the last slot, and SetEnglishKeyContent gives it the space label instead
            // of a character.
            this._btnEKeyArray[0] = this.Ekey_0;
            this._btnEKeyArray[1] = this.Ekey_1;
            this._btnEKeyArray[2] = this.Ekey_2;
            this._btnEKeyArray[3] = this.Ekey_3;
            this._btnEKeyArray[4] = this.Ekey_4;
            this._btnEKeyArray[5] = this.Ekey_5;
            this._btnEKeyArray[6] = this.Ekey_6;
            this._btnEKeyArray[7] = this.Ekey_7;
            this._btnEKeyArray[8] = this.Ekey_8;
            this._btnEKeyArray[9] = this.Ekey_9;
            this._btnEKeyArray[10] = this.Ekey_10;
            this._btnEKeyArray[11] = this.Ekey_11;
            this._btnEKeyArray[12] = this.Ekey_12;
            this._btnEKeyArray[13] = this.Ekey_13;
            this._btnEKeyArray[14] = this.Ekey_14;
            this._btnEKeyArray[15] = this.Ekey_15;
            this._btnEKeyArray[16] = this.Ekey_16;
            this._btnEKeyArray[17] = this.Ekey_17;
            this._btnEKeyArray[18] = this.Ekey_18;
            this._btnEKeyArray[19] = this.Ekey_19;
            this._btnEKeyArray[20] = this.Ekey_20;
            this._btnEKeyArray[21] = this.Ekey_21;
            this._btnEKeyArray[22] = this.Ekey_22;
            this._btnEKeyArray[23] = this.Ekey_23;
            this._btnEKeyArray[24] = this.Ekey_24;
            this._btnEKeyArray[25] = this.Ekey_25;
            this._btnEKeyArray[26] = this.Ekey_26;
            this._btnEKeyArray[27] = this.Ekey_27;
            this._btnEKeyArray[28] = this.Ekey_28;
            this._btnEKeyArray[29] = this.Ekey_29;
            this._btnEKeyArray[30] = this.Ekey_30;
            this._btnEKeyArray[31] = this.Ekey_31;
            this._btnEKeyArray[32] = this.Ekey_32;
            this._btnEKeyArray[33] = this.Ekey_33;
            this._btnEKeyArray[34] = this.Ekey_34;
            this._btnEKeyArray[35] = this.Ekey_35;
            this._btnEKeyArray[36] = this.Ekey_36;
            this._btnEKeyArray[37] = this.Ekey_37;
            this._btnEKeyArray[38] = this.Ekey_38;
            this._btnEKeyArray[39] = this.Ekey_39;
            this._btnEKeyArray[40] = this.Ekey_40;
            this._btnEKeyArray[41] = this.Ekey_41;
            this._btnEKeyArray[42] = this.Ekey_42;
            this._btnEKeyArray[43] = this.Ekey_43;
            this._btnEKeyArray[44] = this.Ekey_44;
            this._btnEKeyArray[45] = this.Ekey_45;
            this._btnEKeyArray[46] = this.Ekey_46;
            this._btnEKeyArray[47] = this.Ekey_47;

            // Matches the field defaults (katakana layout, single-byte true), so the first view is
            // the Japanese grid showing half-width katakana.
            this.ChangeKeyGridVisible(KeyboardControl.EnKeyGridVisible.enJpVisible);
            this.SetHankakuKatakana();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setting this re-applies the current layout's labels in the chosen width without touching
        /// grid visibility. Hiragana always uses the full-width set because there is no half-width
        /// hiragana set. The flag also decides which space character Ekey_Click emits.
        /// </summary>
        public bool SingleByte
        {
            get { return this._blnSingleByte; }
            set
            {
                this._blnSingleByte = value;

                switch (this._enCurrentPtn)
                {
                    case EnLayout.enHiragana:
                        this.SetZenkakuHiragana();
                        break;
                    case EnLayout.enKatakana:
                        if (this._blnSingleByte)
                        {
                            this.SetHankakuKatakana();
                        }
                        else
                        {
                            this.SetZenkakuKatakana();
                        }
                        break;
                    case EnLayout.enAlphabetCaps:
                        if (this._blnSingleByte)
                        {
                            this.SetHankakuAlphabetCaps();
                        }
                        else
                        {
                            this.SetZenkakuAlphabetCaps();
                        }
                        break;
                    case EnLayout.enAlphabetSmall:
                        if (this._blnSingleByte)
                        {
                            this.SetHankakuAlphabetSmall();
                        }
                        else
                        {
                            this.SetZenkakuAlphabetSmall();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reading returns the stored layout; writing goes through SetKeyLayout, which also swaps
        /// the grid and relabels the keys.
        /// </summary>
        public KeyboardControl.EnLayout KeyLayout
        {
            get
            {
                return this._enCurrentPtn;
            }
            set
            {
                this.SetKeyLayout(value);
            }
        }

        /// <summary>
        /// Stores the layout first, so a later SingleByte change relabels the right set. Hiragana
        /// and katakana use the Japanese grid and the two alphabet layouts use the English grid.
        /// For example, enAlphabetSmall with SingleByte true shows the English grid and loads the
        /// half-width lowercase set.
        /// </summary>
        private void SetKeyLayout(KeyboardControl.EnLayout enLayout)
        {
            this._enCurrentPtn = enLayout;

            if ((enLayout == KeyboardControl.EnLayout.enHiragana)
            || (enLayout == KeyboardControl.EnLayout.enKatakana))
            {
                this.ChangeKeyGridVisible(KeyboardControl.EnKeyGridVisible.enJpVisible);
            }
            else
            {
                this.ChangeKeyGridVisible(KeyboardControl.EnKeyGridVisible.enEnVisible);
            }

            switch (enLayout)
            {
                case EnLayout.enHiragana:
                    this.SetZenkakuHiragana();
                    break;
                case EnLayout.enKatakana:
                    if (this._blnSingleByte)
                    {
                        this.SetHankakuKatakana();
                    }
                    else
                    {
                        this.SetZenkakuKatakana();
                    }
                    break;
                case EnLayout.enAlphabetCaps:
                    if (this._blnSingleByte)
                    {
                        this.SetHankakuAlphabetCaps();
                    }
                    else
                    {
                        this.SetZenkakuAlphabetCaps();
                    }
                    break;
                case EnLayout.enAlphabetSmall:
                    if (this._blnSingleByte)
                    {
                        this.SetHankakuAlphabetSmall();
                    }
                    else
                    {
                        this.SetZenkakuAlphabetSmall();
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Methods

        #region Event Handler

        /// <summary>
        /// Backing delegate for UserClick; it stays null until a handler is added, hence the
        /// null-conditional invokes.
        /// </summary>
        private EventHandler bs;
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Custom accessors marked Synchronized, so adding and removing handlers lock on this
        /// instance and do not interleave.
        /// </summary>
        public event EventHandler UserClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.bs += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.bs -= value;
            }
        }
        /// <summary>
        /// Shared click handler for the Japanese keys. Content holds the char put there by
        /// SetKeyContent, and Convert.ToString turns it into a one-character string. A key with no
        /// content raises no event.
        /// </summary>
        private void key_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button k = (Button)sender; 

            if (k.Content == null) return;
            this.bs?.Invoke(sender, new KeyboardClickArgs(e, Convert.ToString(k.Content)));
        }

        /// <summary>
        /// Shared click handler for the English keys. The space key is recognised by comparing its
        /// label text with the LangKeyboardSpace resource. It then sends an ASCII space in
        /// single-byte mode or U+3000, the ideographic full-width space, otherwise. Any other key
        /// sends its label as text.
        /// </summary>
        private void Ekey_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button k = (Button)sender;

            if (k.Content == null) return;

            // FindResource throws if the key cannot be found, so the LangKeyboardSpace resource
            // must be defined.
            if (Convert.ToString(k.Content) == (string)this.FindResource("LangKeyboardSpace"))
            {
                if (this._blnSingleByte)
                {
                    this.bs?.Invoke(sender, new KeyboardClickArgs(e, " "));
                }
                else
                {
                    this.bs?.Invoke(sender, new KeyboardClickArgs(e, "\u3000"));
                }
            }
            else
            {
                this.bs?.Invoke(sender, new KeyboardClickArgs(e, Convert.ToString(k.Content)));
            }
        }
        #endregion

        /// <summary>
        /// Each label set below is a resource string read one character per key; the Japanese sets
        /// go through SetKeyContent and the alphabet sets through SetEnglishKeyContent.
        /// </summary>
        private void SetZenkakuHiragana()
        {
            this.SetKeyContent((string)this.FindResource("LangKeyboardZenkakuHiragana"));
        }

        private void SetZenkakuKatakana()
        {
            this.SetKeyContent((string)this.FindResource("LangKeyboardZenkakuKatakana"));
        }

        private void SetZenkakuAlphabetCaps()
        {
            this.SetEnglishKeyContent((string)this.FindResource("LangKeyboardZenkakuAlphabetCaps"));
        }

        private void SetZenkakuAlphabetSmall()
        {
            this.SetEnglishKeyContent((string)this.FindResource("LangKeyboardZenkakuAlphabetSmall"));
        }

        private void SetHankakuKatakana()
        {
            this.SetKeyContent((string)this.FindResource("LangKeyboardHankakuKatakana"));
        }

        private void SetHankakuAlphabetCaps()
        {
            this.SetEnglishKeyContent((string)this.FindResource("LangKeyboardHankakuAlphabetCaps"));
        }

        private void SetHankakuAlphabetSmall()
        {
            this.SetEnglishKeyContent((string)this.FindResource("LangKeyboardHankakuAlphabetSmall"));
        }

        /// <summary>
        /// Puts character i of the string on Japanese button i, so the first character labels
        /// key_0. Content then holds a char, not a string.
        /// </summary>
        private void SetKeyContent(string ContentArray)
        {
            for (int i = 0; i < __JP_KEY_COUNT; i++)
            {
                this._btnKeyArray[i].Content = ContentArray[i];
            }
        }

        /// <summary>
        /// Labels English buttons 0 to 46 from the string. The loop stops one short of the key
        /// count so button 47 can take the space resource object, whatever the string holds at that
        /// position.
        /// </summary>
        private void SetEnglishKeyContent(string ContentArray)
        {
            for (int i = 0; i < (KeyboardControl.__ENGLISH_KEY_COUNT - 1); i++)
            {
                this._btnEKeyArray[i].Content = ContentArray[i];
            }
            this._btnEKeyArray[(KeyboardControl.__ENGLISH_KEY_COUNT - 1)].Content = this.FindResource("LangKeyboardSpace");
        }


        /// <summary>
        /// Hidden, unlike Collapsed, keeps reserving the grid's layout space, so switching between
        /// the grids does not resize the control.
        /// </summary>
        private void ChangeKeyGridVisible(KeyboardControl.EnKeyGridVisible enValue)
        {
            if (enValue == KeyboardControl.EnKeyGridVisible.enJpVisible)
            {
                this.grdJapanese.Visibility = Visibility.Visible; 
                this.grdEnglish.Visibility = Visibility.Hidden;
            }
            else
            {
                this.grdJapanese.Visibility = Visibility.Hidden; 
                this.grdEnglish.Visibility = Visibility.Visible;
            }
        }
        #endregion

        #region enum
        /// <summary>
        /// The four label layouts. Hiragana and katakana show on the Japanese grid and the two
        /// alphabet layouts show on the English grid.
        /// </summary>
        public enum EnLayout : int
        {
            enHiragana = 0,
            enKatakana = 1,
            enAlphabetCaps = 2,
            enAlphabetSmall = 3
        }
        #endregion

        /// <summary>
        /// True selects half-width labels where a half-width set exists, and an ASCII space from
        /// the space key.
        /// </summary>
        private bool _blnSingleByte = true;
        /// <summary>
        /// Sizes match the two key-count constants; each slot is filled in the constructor before
        /// any labelling loop reads it.
        /// </summary>
        private System.Windows.Controls.Button[] _btnKeyArray = new System.Windows.Controls.Button[65];
        private System.Windows.Controls.Button[] _btnEKeyArray = new System.Windows.Controls.Button[48];
        /// <summary>
        /// Starts as katakana, in step with the half-width katakana labels the constructor applies.
        /// </summary>
        private EnLayout _enCurrentPtn = EnLayout.enKatakana;


    }


}
