// Stand-in for the maker's game library (Dd_LIB): sound effects and music. A plain stand-in for the
// audio device: nothing is played; each request prints one line naming the file.
using System;

namespace Dd_LIB
{
    public class Sound
    {
        public enum ACTIONTYPE
        {
            PLAY_OVERIDE,
            SETPOSITION
        }

        private string FilePath;

        public Sound(string filepath, string contentname, float volume, ACTIONTYPE type)
        {
            FilePath = filepath;
        }

        public void Play()
        {
            Console.WriteLine("sound: " + FilePath);
        }

        public void End()
        {
        }
    }

    public class DdMusic
    {
        /// <summary>The music file last asked for.</summary>
        public string CurFilePath = "";

        public void SetDataAndPlay(string filepath, bool isfadein)
        {
            CurFilePath = filepath;
            Console.WriteLine("music: " + filepath);
        }
    }
}
