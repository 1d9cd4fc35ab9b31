using System.IO;

namespace RaldaRa
{
    /// <summary>
    /// Hidden-string accessor of the about box: reads through StringTable, whose data resource is
    /// not in the repo (the texts fail at run time).
    /// </summary>
    internal static class ProtectedStrings
    {
        internal static string Get(int offset)
        {
            return StringTable.GetString(offset);
        }
    }

    /// <summary>
    /// StringTable's payload reader: PayloadStreamReader, compiled into JalviNor.
    /// </summary>
    internal static class ResourceDecoder
    {
        internal static byte[] Decode(long flag, Stream stream)
        {
            return PayloadCodec.PayloadStreamReader.ReadPayloadSafe(flag, stream);
        }
    }
}
