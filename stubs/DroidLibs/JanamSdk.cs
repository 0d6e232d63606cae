// Stands in for the Janam device SDK (Device.Sdk.ScanManager, Device.Common.DecodeResult): the decoder settings
// and the last decode result. With decoding enabled, a code read (AppHost.Scan, the trigger) becomes the last decode
// and is announced by the user-message broadcast.
namespace Device.Common
{
    public class DecodeResult
    {
        internal string Text { get; set; } = "";

        /// <summary>Empties the result so it can be filled again.</summary>
        public DecodeResult Recycle()
        {
            Text = "";
            return this;
        }

        public override string ToString() => Text;
    }
}

namespace Device.Sdk
{
    using Device.Common;

    public class ScanManager
    {
        private int _decodeEnable;
        private int _terminator;
        private int _resultType;

        /// <summary>The scan engine's last decoded text.</summary>
        private string _lastDecode = "";

        public int ADecodeGetDecodeEnable() => _decodeEnable;
        public int ADecodeSetDecodeEnable(int enable)
        {
            _decodeEnable = enable;
            if (enable == 1) Android.App.AppHost.Scanner = Read;
            return 0;
        }

        private void Read(string code)
        {
            _lastDecode = code;
            Android.App.AppHost.Application.SendBroadcast(new Android.Content.Intent("device.common.USERMSG"));
        }
        public int ADecodeGetTerminator() => _terminator;
        public int ADecodeSetTerminator(int terminator) { _terminator = terminator; return 0; }
        public int ADecodeGetResultType() => _resultType;
        public int ADecodeSetResultType(int resultType) { _resultType = resultType; return 0; }

        /// <summary>Copies the last decode into the result; 0 on success.</summary>
        public int ADecodeGetResult(DecodeResult result)
        {
            result.Text = _decodeEnable == 1 ? _lastDecode : "";
            return 0;
        }
    }
}
