namespace Brarovo.Framework.Common.CardProcessor
{
    public static class CardUtils
    {
        /// <summary>
        /// Masks a card track for the log: only its first and last four characters stay.
        /// </summary>
        public static string MaskCardTrack(string track)
        {
            if (track == null || track.Length <= 8)
            {
                return new string('*', track?.Length ?? 0);
            }

            return track.Substring(0, 4) + new string('*', track.Length - 8) + track.Substring(track.Length - 4);
        }
    }
}
