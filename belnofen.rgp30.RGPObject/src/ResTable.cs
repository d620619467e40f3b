/*
 * Serializable resource tables holding image and string entries. Each entry is identified by a
 * group and a number that defaults to -1, with an empty name or text. The entries sit alongside
 * separate count properties and a total image size.
 */
using System;


namespace belnofen.rgp30.RGPObject
{
    [Serializable]
    public class ResTable
    {
        public int ImageCount { get; set; }
        public long ImageSize { get; set; }
        public ImageTable[] Images { get; set; }
        public int StringCount { get; set; }
        public StringTable[] Strings { get; set; }
    }

    [Serializable]
    public class ImageTable
    {
        public int Grp { get; set; }
        public int Number { get; set; } = -1;
        public string Name { get; set; } = "";
    }

    [Serializable]
    public class StringTable
    {
        public int Grp { get; set; }
        public int Number { get; set; } = -1;
        public string Text { get; set; } = "";
    }
}
