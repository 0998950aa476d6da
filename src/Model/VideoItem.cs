/*
 * Holds one queued video's file path; ToString returns that path unchanged.
 */
using GalaSoft.MvvmLight;
using System.IO;

namespace Ovik.Model
{
    public class VideoItem
    {
        public string Path { get; set; }

        public override string ToString()
        {
            return Path;
        }
    }
}
