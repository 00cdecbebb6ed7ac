namespace MapTo
{
    /// <summary>
    /// This is a helper class to allow a ListBox to hold
    /// a track name and a reference to the actual track.
    /// </summary>
    public class ListBoxItem
    {
        /// <summary>
        /// Shown by the ListBox through ToString.
        /// </summary>
        public string name = "";
        public Track track;

        /// <summary>
        /// The display name is passed in separately and is not taken from the track, so the two can
        /// differ.
        /// </summary>
        public ListBoxItem(string p_name, Track p_track)
        {
            name = p_name;
            track = p_track;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
