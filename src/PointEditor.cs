/*
 * Edits one map point through hand-placed tabs for general fields, coordinates in three systems
 * and geocache data. Init must be called with the main form before most handlers run, because they
 * read mapForm.settings. FillData loads a point into the boxes and makes it the point being
 * edited. OnKeyUp writes typed coordinates, name and description straight into that point, refills
 * the other coordinate boxes and raises OnUpdateCoord. SaveToMapPoint copies the boxes back into a
 * given point. OnFetchGeoData downloads the page in the Url box and cuts the descriptions and
 * hints out of its HTML.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using System.Net;

namespace MapTo
{
    /// <summary>
    /// This is the map point editor class.
    /// Shows map point propertys vai the mper points data class.
    /// It it based on a tabs orientad design where all data fields are
    /// hand placed.
    /// </summary>
    public partial class PointEditor : UserControl
    {
        /// <summary>
        /// Set only by Init. FillCoordinates, OnSymbol, OnGotoUrl, SaveToMapPoint, FillData and
        /// OnKeyUp all dereference it without a check, so Init must run first; only
        /// OnWGSFomatChanged tests it for null.
        /// </summary>
        private MapForm mapForm = null;

        // Map point currently being edited
        private MapPoint MyMapPoint;

        #region ComboBox WGSFormatItem

        /// <summary>
        /// WGS84 Coordinate format item for combo box.
        /// </summary>
        public class WGSFormatItem
        {
            /// <summary>
            /// Shown in the combo box through DisplayMember "Display".
            /// </summary>
            public string Display { get; set; }
            /// <summary>
            /// FillCoordinates and OnKeyUp read this by casting the combo's SelectedItem, so every
            /// item must be a WGSFormatItem.
            /// </summary>
            public MapPoint.WGSFormat Format { get; set; }

            /// <summary>
            /// Constructor.
            /// </summary>
            public WGSFormatItem(string item, MapPoint.WGSFormat value)
            {
                Display = item;
                Format = value;
            }
        };

        #endregion

        #region Event for point changed

        public delegate void PointChangedEvent(object sender, PointEventArgs e);      
        /// <summary>
        /// Private backing field for OnUpdateCoord. Only this control can raise it, through
        /// UpdatePoint, which checks it for null first.
        /// </summary>
        private event PointChangedEvent PointChangedEvents = null;

        /// <summary>
        /// Adds or removes an atachment to or from an OnUpdateCoord event.
        /// </summary>
        public event PointChangedEvent OnUpdateCoord
        {
            // Explicit accessors let callers subscribe and unsubscribe while the backing event
            // stays private.
            add { PointChangedEvents += value; }
            remove { PointChangedEvents -= value; }
        }
        #endregion


        /// <summary>
        /// Sets currently selected item's MapPoint for editor's use.
        /// </summary>
        /// <param name="p"></param>
        public void SetMapPoint(MapPoint p)
        {
            // Only stores the reference; unlike FillData, it does not refill any box.
            MyMapPoint = p;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public PointEditor()
        {
            // Builds the controls and wires OnLoad, OnKeyUp, OnSymbol, OnROT13 and the other
            // handlers.
            InitializeComponent();
        }


        /// <summary>
        /// Function for setting Mapform for main programs data and functions.
        /// </summary>
        /// <param name="p_mapForm"></param>
        public void Init (MapForm p_mapForm)
        {
            mapForm = p_mapForm;
        }


        /// <summary>
        /// Fill needed data for user control on load.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // Lets fill the Format ComboBox...
            cbWGSFormat.Items.Clear();
            // The designer filled the combo with three plain strings. They are replaced with
            // WGSFormatItem objects because the casts in FillCoordinates and OnKeyUp would throw
            // InvalidCastException on a string.
            cbWGSFormat.DisplayMember = "Display";
            cbWGSFormat.ValueMember = "Format";

            this.cbWGSFormat.Items.Add(new WGSFormatItem("DD MM SS", MapPoint.WGSFormat.DDMMSS));
            this.cbWGSFormat.Items.Add(new WGSFormatItem("DD MM.mm", MapPoint.WGSFormat.DDMM_mm));
            this.cbWGSFormat.Items.Add(new WGSFormatItem("DD.dd", MapPoint.WGSFormat.DD_dd));
            // Selecting index 0 (DD MM SS) raises OnWGSFomatChanged. That refills the WGS boxes
            // only if Init has already run.
            cbWGSFormat.SelectedIndex = 0;

        }


        /// <summary>
        /// When WGSFormat changes, we must update those boxes aswell.
        /// </summary>
        private void OnWGSFomatChanged(object sender, EventArgs e)
        {
            // FillCoordinates reads mapForm.settings, so nothing is refilled before Init.
            if (mapForm != null)
            {
                // A format change alters only the WGS84 text, so the ETRS and KKJ boxes are left
                // alone.
                this.FillCoordinates(false, false, true);
            }
        }


        /// <summary>
        /// Function for filling needed coordinates.
        /// </summary>
        /// <param name="fillEtrs"></param>
        /// <param name="fillKKJ"></param>
        /// <param name="fillWGS"></param>
        public void FillCoordinates(bool fillEtrs, bool fillKKJ, bool fillWGS)
        {
            // Both strings are reused for all three systems; each conversion overwrites them
            // through ref before they are shown.
            string latitude = string.Empty;
            string longitude = string.Empty;

            // Without a point being edited, every coordinate box keeps whatever text it had.
            if (MyMapPoint == null)
            {
                return;
            }

            // Fill ETRS
            if (fillEtrs)
            {
                // Each conversion is given the current map producer taken from the settings.
                MyMapPoint.ToETRS35String(mapForm.settings.FetchMap.MapProducer, ref latitude, ref longitude);
                tbEtrsLat.Text = latitude;
                tbEtrsLon.Text = longitude;
            }

            // Fill KKJ
            if (fillKKJ)
            {
                MyMapPoint.ToYKJString(mapForm.settings.FetchMap.MapProducer, ref latitude, ref longitude);
                tbKKJLat.Text = latitude;
                tbKKJLon.Text = longitude;
            }

            // Fill WGS84
            if (fillWGS)
            {
                // The cast needs OnLoad to have run; a null SelectedItem would throw
                // NullReferenceException here.
                MyMapPoint.ToWGSLatLonString(mapForm.settings.FetchMap.MapProducer
                                        , ((WGSFormatItem)cbWGSFormat.SelectedItem).Format
                                        , ref latitude
                                        , ref longitude);

                tbWGSLat.Text = latitude;
                tbWGSLon.Text = longitude;
            }
        }

        /// <summary>
        /// Lets open a selection window on mouse click
        /// and update pic if possible
        /// </summary>
        private void OnSymbol(object sender, MouseEventArgs e)
        {
            // The selector dialog starts on the symbol name currently in the box.
            Symbol_Selector sym = new Symbol_Selector();

            sym.Symbol = tbSymbol.Text;
            
            if (sym.ShowDialog() == DialogResult.OK)
            {
                tbSymbol.Text = sym.Symbol;

                // Symbols are looked up by name in the settings dictionary; an unknown name shows
                // the PictureBox's ErrorImage instead.
                if (mapForm.settings.Symbols.ContainsKey(sym.Symbol))
                {
                    // set image from dictonary
                    pbSymbol.Image = mapForm.settings.Symbols[sym.Symbol];
                }
                else
                {
                    // Nothing in dictonary
                    pbSymbol.Image = pbSymbol.ErrorImage;
                }
            }
            // Forms shown with ShowDialog are not disposed when they close, so it is done here.
            sym.Dispose();

        }


        /// <summary>
        /// Jumps to url in browser if possible.
        /// </summary>
        private void OnGotoUrl(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel li = sender as LinkLabel;
            if (li != null)
            {
                if (tbUrl.Text.ToUpper().StartsWith("HTTP"))
                {
                    mapForm.OpenBrowser(tbUrl.Text);
                }
            }
        }


        /// <summary>
        /// Save data to map point. Only iserted valid data will be enterd to point.
        /// </summary>
        /// <param name="mp"></param>
        public void SaveToMapPoint(MapPoint mp)
        {
            // Reused, first for the geocache ID and then for the owner ID.
            int id;

            // The general fields are copied unconditionally, empty text included.
            if (mp != null)
            {
                // first general
                mp.Name = tbName.Text;
                mp.Desc = tbDesc.Text;
                mp.Cmt = tbComment.Text;
                mp.Link = tbUrl.Text;
                mp.Type = tbType.Text;
                mp.Symbol = tbSymbol.Text;

                // Next coordinates which one to save????
                // A blank or non-integer ETRS box leaves the position as it was.
                int lon, lat;
                // Only the ETRS boxes are read, and only for the pti producer. KKJ and WGS edits
                // reach a point's position only through OnKeyUp on the point being edited.
                if (mapForm.settings.FetchMap.MapProducer == MapProducer.PRODUCERS.pti &&
                    int.TryParse(tbEtrsLon.Text, out lon) && int.TryParse(tbEtrsLat.Text, out lat))
                {

                    // X holds the longitude box and Y the latitude box.
                    mp.Pt = new System.Drawing.Point(lon, lat);
                }
            }
            //
            // inseting geo data
           if (mp != null && int.TryParse(tbGeoId.Text, out id))
           {
               // A non-integer ID or an empty geocache name leaves mp.Gspk untouched. Otherwise a
               // new GroundSpeak replaces any existing one.
               if (tbGeoName.TextLength > 0)
               {
                   mp.Gspk = new GroundSpeak();

                   mp.Gspk.Id = id;
                   mp.Gspk.Name = tbGeoName.Text;
                   mp.Gspk.Type = tbGeoType.Text;
                   mp.Gspk.PlacedBy = tbPlacedBy.Text;
                    
                   // A non-integer owner box gives 0, since TryParse sets its out value to 0 on
                   // failure.
                   id = 0;
                   int.TryParse(tbOwnerId.Text, out id);
                   
                   mp.Gspk.OwnerId = id;
                   mp.Gspk.OwnerName = tbOwnerName.Text;  
                   double x = 0;
                   // Parsed with G.nfi and NumberStyles.Any; unparsable text gives 0. The same x
                   // is reused for Terrain, where a failed parse also resets it to 0.
                   double.TryParse(tbDifficulty.Text, NumberStyles.Any, G.nfi,out x);
                   mp.Gspk.Difficulty = x;
                   double.TryParse(tbTerrain.Text, NumberStyles.Any, G.nfi, out x);
                   mp.Gspk.Terrain = x;
                   mp.Gspk.Country = tbCountry.Text;
                   mp.Gspk.Container = tbContainer.Text;
                   mp.Gspk.State = tbState.Text;
                   mp.Gspk.ShortDesc.Text = tbShortDesc.Text;
                   mp.Gspk.ShortDesc.IsHtml = cbShortDescIsHtml.Checked;
                   mp.Gspk.LongDesc.Text = tbLongDesc.Text;
                   mp.Gspk.LongDesc.IsHtml = cbLongDescIsHtml.Checked;
                   mp.Gspk.Available = cbAvailable.Checked;
                   mp.Gspk.Archived = cbArchived.Checked;

                   ROT13Encoder rot= new ROT13Encoder();
                   // Hints are always stored encoded. When the box is checked, the shown text is
                   // already the encoded form. When unchecked, the plain text is encoded first,
                   // e.g. "Abc" becomes "Nop".
                   if (cbEncypted.Checked)
                   {
                       mp.Gspk.EncodedHints = tbHints.Text;
                   }
                   else
                   {
                       mp.Gspk.EncodedHints = rot.ROT13Encode(tbHints.Text);
                   }
               }
           }

        }//SaveToMapPoint


        /// <summary>
        /// Function for filling editor text boxes from MapPoint data.
        /// </summary>
        /// <param name="mp"></param>
        public void FillData(MapPoint mp)
        {
            // A "." separator makes 1.5 show as "1.5" whatever the current culture is.
            NumberFormatInfo NFI = new NumberFormatInfo();
            NFI.NumberDecimalSeparator = ".";

            if (mp == null)
            {
                return;
            }

            // Unlike SaveToMapPoint, this also makes mp the point that OnKeyUp and FillCoordinates
            // work on.
            MyMapPoint = mp;

            tbName.Text = mp.Name;
            tbDesc.Text = mp.Desc;
            tbComment.Text = mp.Cmt;
            tbUrl.Text = mp.Link;
            tbSymbol.Text = mp.Symbol;
            tbType.Text = mp.Type;

            // Same lookup as OnSymbol: an unknown symbol name shows the ErrorImage.
            if (mapForm.settings.Symbols.ContainsKey(tbSymbol.Text))
            {
                // set image from dictonary
                pbSymbol.Image = mapForm.settings.Symbols[tbSymbol.Text];
            }
            else
            {
                pbSymbol.Image = pbSymbol.ErrorImage;
            }

            // now geo data if any available...
            if (mp.Gspk != null)
            {
                // at least id is needed for geocache data :)
                if (mp.Gspk.Id > 0 || mp.Gspk.Name.Length > 0)
                {
                    // Geocache fields are filled only when the ID is positive or the name is
                    // non-empty.
                    tbGeoId.Text = mp.Gspk.Id.ToString();
                    tbGeoName.Text = mp.Gspk.Name;
                    tbGeoType.Text = mp.Gspk.Type;
                    tbCountry.Text = mp.Gspk.Country;
                    tbState.Text = mp.Gspk.State;
                    tbContainer.Text = mp.Gspk.Container;
                    tbTerrain.Text = mp.Gspk.Terrain.ToString(NFI);
                    tbDifficulty.Text = mp.Gspk.Difficulty.ToString(NFI);
                    tbOwnerId.Text = mp.Gspk.OwnerId.ToString();
                    tbOwnerName.Text = mp.Gspk.OwnerName;
                    tbPlacedBy.Text = mp.Gspk.PlacedBy;
                    tbState.Text = mp.Gspk.State;
                    tbShortDesc.Text = mp.Gspk.ShortDesc.Text;
                    cbShortDescIsHtml.Checked = mp.Gspk.ShortDesc.IsHtml;
                    tbLongDesc.Text = mp.Gspk.LongDesc.Text;
                    cbLongDescIsHtml.Checked = mp.Gspk.LongDesc.IsHtml;
                    // Hints are loaded in their stored encoded form; the Encrypted checkbox is not
                    // changed here.
                    tbHints.Text = mp.Gspk.EncodedHints;
                    cbAvailable.Checked = mp.Gspk.Available;
                    cbArchived.Checked = mp.Gspk.Archived;
                    // Returning here skips the clearing below, which would otherwise wipe the
                    // boxes just filled.
                    return;
                }
            }

            // It came here if no geo data was filled
            // then we have to clear all
            tbGeoId.Text = tbGeoName.Text = tbGeoType.Text = tbCountry.Text = tbState.Text = tbContainer.Text = tbTerrain.Text = tbDifficulty.Text = tbOwnerId.Text = tbOwnerName.Text = tbPlacedBy.Text = tbState.Text = tbShortDesc.Text = tbHints.Text = tbLongDesc.Text = "";
            // Reached when there is no Gspk, or when its ID is not positive and its name is empty,
            // so no text from a previous point remains.
            cbShortDescIsHtml.Checked = cbLongDescIsHtml.Checked = cbAvailable.Checked = cbArchived.Checked = false;
        }


        /// <summary>
        /// Used to decrypt encrpyted data.
        /// </summary>
        private void OnROT13(object sender, EventArgs e)
        {
            ROT13Encoder rot = new ROT13Encoder();

            // ROT13 is its own inverse, so each toggle of the checkbox swaps the box between
            // encoded and plain text, e.g. "Nop" ↔ "Abc".
            tbHints.Text = rot.ROT13Encode(tbHints.Text);
        }


        /// <summary>
        /// Fetch hints and descriptions from server that has content as in geocaching.com.
        /// </summary>
        private void OnFetchGeoData(object sender, EventArgs e)
        {
            // The caption is saved so finally can restore it. finally runs on every early return
            // and when DownloadString throws; there is no catch, so that exception still leaves
            // the handler.
            string caption = btnFetchDesc.Text;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                btnFetchDesc.Text = "Wait...";
                btnFetchDesc.Enabled = false;
                // Cleared first, so any section not found in the page stays empty.
                tbLongDesc.Text = "";
                tbHints.Text = "";
                tbShortDesc.Text = "";

                string url = tbUrl.Text;
                string data;
                using (WebClient client = new WebClient())
                {
                    client.Encoding = System.Text.Encoding.UTF8;
                    // Downloads the page at whatever address is in the Url box, decoded as UTF-8.
                    data = client.DownloadString(url);
                }
                string value;
                int start;
                int end;

                string key = "ContentBody_LongDescription";
                // The order is long description, then short description, then hints. A missing
                // section returns at once, so the sections after it are never searched.
                start = data.IndexOf(key, 0, StringComparison.OrdinalIgnoreCase);

                // nothing for longdesc
                if (start == -1)
                {
                    return;
                }

                // Skips the key plus two characters. For markup like
                // `id="ContentBody_LongDescription">` this puts start just past the closing `>`.
                start += key.Length + 2;
                // The first "</span>" after start ends the text, so a span nested inside the
                // description cuts it short.
                end = data.IndexOf("</span>", start, StringComparison.OrdinalIgnoreCase);
                // An unclosed description is left out, as a missing one is.
                if (end == -1)
                {
                    return;
                }

                value = data.Substring(start, end - start);
                // Tags are stripped from the cut text before it is shown.
                value = HtmlRemoval.StripTagsCharArray(value);
                tbLongDesc.Text = value;

                // get shortdesc
                key = "ContentBody_ShortDescription";
                start = data.IndexOf(key, 0, StringComparison.OrdinalIgnoreCase);

                // nothing for shortdesc
                if (start == -1)
                {
                    return;
                }

                start += key.Length + 2;
                end = data.IndexOf("</span>", start, StringComparison.OrdinalIgnoreCase);
                if (end == -1)
                {
                    return;
                }

                value = data.Substring(start, end - start);
                value = HtmlRemoval.StripTagsCharArray(value);

                tbShortDesc.Text = value;

                // hints
                key = "div_hint";
                // The hint block is found by its id, then cut from the end of its opening tag to
                // the next "</div>".
                start = data.IndexOf(key, 0, StringComparison.OrdinalIgnoreCase);
                if (start == -1)
                {
                    return;
                }

                key = ">";
                // start now points at the `>` itself. With start = 10 and end = 20, the Substring
                // below takes 9 characters, positions 11 to 19.
                start = data.IndexOf(key, start, StringComparison.OrdinalIgnoreCase);
                end = data.IndexOf("</div>", start, StringComparison.OrdinalIgnoreCase);
                if (end == -1)
                {
                    return;
                }

                value = data.Substring(start + 1, end - start - 1);
                value = HtmlRemoval.StripTagsCharArray(value);
                // Trimmed, because the text between the div tags usually carries surrounding
                // whitespace and line breaks.
                tbHints.Text = value.Trim();
            }
            finally
            {
                this.Cursor = Cursors.Default;
                btnFetchDesc.Text = caption;
                btnFetchDesc.Enabled = true;
            }
        }


        /// <summary>
        /// Go to geocaching-com page
        /// </summary>      
        private void OnGotoGeocacheHome(object sender, EventArgs e)
        {
            // The waypoint code is taken from the Name box, not the ID box, and is appended
            // unescaped.
            mapForm.OpenBrowser("http://www.geocaching.com/seek/cache_details.aspx?wp=" + tbName.Text);
        }


        /// <summary>
        /// Function for updating coordinates for selected point when key pressed.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // The project's Convert class, which holds the YKJ and WGS84 to ETRS-TM35FIN
            // conversions used below.
            Convert conv = new Convert();
            // All three systems are refilled except the one being typed in, so the user's text is
            // not overwritten mid-edit.
            bool fillwgs=true;
            bool fillkkj=true;
            bool filletrs=true;

            if (MyMapPoint == null)
            {
                return;
            }

            // int.Parse and ParseWGSString throw on partial input such as "" or "-". The empty
            // catch swallows that, so that keystroke causes no refill and no event.
            try
            {
                if (sender == tbEtrsLon || sender == tbEtrsLat)
                {
                    if (mapForm.settings.FetchMap.MapProducer == MapProducer.PRODUCERS.pti)
                    {
                        // Both ETRS boxes are parsed even if only one changed; X is longitude and
                        // Y latitude.
                        MyMapPoint.Pt = new System.Drawing.Point(
                            int.Parse(tbEtrsLon.Text),
                            int.Parse(tbEtrsLat.Text));
                    }
                    filletrs = false;
                }
                else if (sender == tbKKJLon || sender == tbKKJLat)
                {
                    if (mapForm.settings.FetchMap.MapProducer == MapProducer.PRODUCERS.pti)
                    {
                        // KKJ input is converted to ETRS-TM35FIN before it is stored in Pt.
                        MyMapPoint.Pt = conv.YKJ_to_ETRSTM35FINxy(
                            new System.Drawing.Point(
                            int.Parse(tbKKJLon.Text),
                            int.Parse(tbKKJLat.Text)));
                    }
                    fillkkj = false;
                }
                else if (sender == tbWGSLon || sender == tbWGSLat)
                {
                    // Both WGS boxes are parsed with the format selected in the combo.
                    double lon = MapPoint.ParseWGSString(
                        tbWGSLon.Text,
                        ((WGSFormatItem)cbWGSFormat.SelectedItem).Format);

                    double lat = MapPoint.ParseWGSString(
                        tbWGSLat.Text,
                        ((WGSFormatItem)cbWGSFormat.SelectedItem).Format);

                    // For producers other than pti, the typed coordinates are not stored; the flag
                    // is still cleared and the other boxes refill from the unchanged point.
                    if (mapForm.settings.FetchMap.MapProducer == MapProducer.PRODUCERS.pti)
                    {
                        MyMapPoint.Pt = conv.WGS84_to_ETRSTM35FIN(lat, lon);
                    }
                    fillwgs = false;

                }
                else if (sender == tbName)
                {
                    // Name and description edits go straight into the point and are announced
                    // through UpdatePoint.
                    MyMapPoint.Name = tbName.Text;
                }
                else if (sender == tbDesc)
                {
                    MyMapPoint.Desc = tbDesc.Text;
                }

                // After a name or description edit, all three flags are still true, so every
                // coordinate box is refilled.
                FillCoordinates(filletrs, fillkkj, fillwgs);
                this.UpdatePoint(MyMapPoint);
            }
            catch { }
        }


        /// <summary>
        /// Function to throw an update coord event to the main form.
        /// </summary>
        /// <param name="coord"></param>
        private void UpdatePoint(MapPoint coord)
        {
            // Raised only when something has subscribed through OnUpdateCoord; the point is passed
            // inside a PointEventArgs.
            if (PointChangedEvents != null)
            {
                PointEventArgs e = new PointEventArgs(coord);
                PointChangedEvents(this, e);
            }
        }


    }//PointEditor
}//MapTo
