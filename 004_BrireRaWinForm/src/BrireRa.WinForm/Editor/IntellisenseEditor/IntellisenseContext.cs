/*
 * Shows a keyword popup for an autocompleting editor. It keeps a master keyword list apart from
 * the items shown in the ListBox. AddKeyWord and RemoveKeyWord change only the master list, and
 * the display is rebuilt only by AddKeyWordsWithFilter, which shows keywords with a
 * case-insensitive prefix match. The host shows and hides the popup, works out its position, moves
 * the selection up and down, and reads the chosen keyword with GetSelectKeyWord. Space, Enter and
 * double-click hide the popup and keep the selection. Escape clears it first, so the host then
 * reads an empty string.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using BrireRa.Util.General;
using System.Drawing;

namespace BrireRa.WinForm.Editor.IntellisenseEditor
{
    [System.ComponentModel.ToolboxItem( false )]
    partial class IntellisenseContext : UserControl
    {
        /// <summary>
        /// Holds every keyword that filtering can show; the ListBox contents are rebuilt from it.
        /// </summary>
        List<string> m_KeyWordList = new List<string>();

        internal IntellisenseContext()
        {
            InitializeComponent();
        }

        private void edit_KeyWords_DoubleClick( object sender, EventArgs e )
        {
            HiddenEditIntellisense();
        }

        private void edit_KeyWords_KeyDown( object sender, KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.Space || e.KeyCode == Keys.Return )
            {
                HiddenEditIntellisense();
            }
            else if ( e.KeyCode == Keys.Escape )
            {
                SelectNoneKeyWord();
                HiddenEditIntellisense();
            }
        }

        /// <summary>
        /// Called from another thread, Invoke blocks until the method runs again on the UI thread,
        /// where InvokeRequired is false.
        /// </summary>
        internal void ShowEditIntellisense()
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( new System.Threading.ThreadStart( ShowEditIntellisense ) );
                return;
            }

            if ( !this.Visible )
            {
                this.Visible = true;
            }
        }

        internal void HiddenEditIntellisense()
        {
            if ( this.InvokeRequired )
            {
                this.Invoke( new System.Threading.ThreadStart( HiddenEditIntellisense ) );
                return;
            }

            if ( this.Visible )
            {
                this.Visible = false;
            }
        }

        internal void SelectNoneKeyWord()
        {
            lst_KeyWords.SelectedItem = null;
        }

        internal string GetSelectKeyWord()
        {
            if ( lst_KeyWords.SelectedItem != null )
            {
                return lst_KeyWords.SelectedItem.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Clears both the master list and the displayed items.
        /// </summary>
        internal void InitKeyWordList()
        {
            m_KeyWordList.Clear();
            lst_KeyWords.Items.Clear();
        }

        /// <summary>
        /// Null or empty keywords are ignored, as are those the two-argument Contains reports as
        /// already present.
        /// </summary>
        internal void AddKeyWord( string keyWord )
        {
            if ( !string.IsNullOrEmpty( keyWord ) && !m_KeyWordList.Contains( keyWord, true ) )
            {
                m_KeyWordList.Add( keyWord );
            }
        }

        /// <summary>
        /// Removes the keyword from the master list only; the shown items change on the next
        /// AddKeyWordsWithFilter call.
        /// </summary>
        internal void RemoveKeyWord( string keyWord )
        {
            if ( !string.IsNullOrEmpty( keyWord ) && m_KeyWordList.Contains( keyWord ) )
            {
                m_KeyWordList.Remove( keyWord );
            }
        }

        /// <summary>
        /// The popup goes 5 pixels right of and 10 pixels below the cursor, and is pulled back
        /// inside the parent's edge when it would overflow. Example: parent width 300, popup width
        /// 150. A cursor X of 100 gives 250 &lt;= 295, so X is 105. A cursor X of 200 gives 350
        /// &gt; 295, so X is 300 - 150 - 5 = 145. If the parent is too narrow, that coordinate
        /// stays 0. A null parent gives (0, 0).
        /// </summary>
        internal Point GetLocationFromParent( Control parent, Point cusorLocation )
        {
            Point l_Point = new Point();

            if ( parent != null )
            {
                if ( ( cusorLocation.X + this.Width ) <= ( parent.Width - 5 ) )
                {
                    l_Point.X = cusorLocation.X + 5;
                }
                else
                {
                    if ( parent.Width > ( this.Width + 5 ) )
                    {
                        l_Point.X = parent.Width - this.Width - 5;
                    }
                }

                if ( ( cusorLocation.Y + this.Height ) <= ( parent.Height - 10 ) )
                {
                    l_Point.Y = cusorLocation.Y + 10;
                }
                else
                {
                    if ( parent.Height > ( this.Height + 3 ) )
                    {
                        l_Point.Y = parent.Height - this.Height - 10;
                    }
                }
            }

            return l_Point;
        }

        /// <summary>
        /// A null or whitespace-only filter shows every keyword. Otherwise matching is a lowercase
        /// prefix test. Example: keywords Select, SelectAll and Set with filter "sel" shows Select
        /// and SelectAll with nothing selected. With filter "select", Select is also selected.
        /// </summary>
        internal void AddKeyWordsWithFilter( string filter )
        {
            lst_KeyWords.Items.Clear();
            if ( filter != null )
            {
                filter = filter.Trim();
                if ( filter == string.Empty )
                {
                    lst_KeyWords.Items.AddRange( m_KeyWordList.ToArray() );
                }
                else
                {
                    filter = filter.ToLower();
                    List<string> filteredKeyWordList = new List<string>();
                    string keyWord;
                    foreach ( string item in m_KeyWordList )
                    {                        
                        keyWord = item.ToLower();
                        if ( keyWord.StartsWith( filter ) )
                        {
                            filteredKeyWordList.Add( item );
                        }
                    }
                    lst_KeyWords.Items.AddRange( filteredKeyWordList.ToArray() );
                    // Find returns null when no keyword equals the filter, which leaves nothing
                    // selected.
                    lst_KeyWords.SelectedItem = filteredKeyWordList.Find( k => k.ToLower() == filter );
                }
            }
            else
            {
                lst_KeyWords.Items.AddRange( m_KeyWordList.ToArray() );
            }
        }

        /// <summary>
        /// Moves the selection down by one and stops at the last item. With nothing selected (index
        /// -1), the first item becomes selected.
        /// </summary>
        internal void SetSelectIndexAdd()
        {
            int l_Count = lst_KeyWords.Items.Count;
            int l_Index = lst_KeyWords.SelectedIndex;
            if ( l_Count > 0 )
            {
                if ( l_Index < l_Count - 1 )
                {
                    ( lst_KeyWords.SelectedIndex )++;
                }
            }
        }

        /// <summary>
        /// Moves the selection up by one and stops at the first item. With nothing selected,
        /// nothing changes.
        /// </summary>
        internal void SetSelectIndexReduce()
        {
            int l_Count = lst_KeyWords.Items.Count;
            int l_Index = lst_KeyWords.SelectedIndex;
            if ( l_Count > 0 )
            {
                if ( l_Index > 0 )
                {
                    ( lst_KeyWords.SelectedIndex )--;
                }
            }
        }
    }
}
