using System;
using System.Collections.Generic;
using Ovik.Model;

namespace Ovik.Messaging
{
    /// <summary>
    /// Convert the list of videos.
    /// </summary>
    public class ConvertVideosMessage
    {
        /// <summary>
        /// Videos to convert; ConvertVideos expects this list to be non-null.
        /// </summary>
        public List<VideoItem> Videos { get; set; }
        public ConversionOptions Options { get; set; }
    }
}
