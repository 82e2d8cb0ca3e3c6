/*
 * Immutable pair of a Mode and an encoding name; the constructor chains to this() so the struct
 * can assign its auto-properties.
 */
using System;

namespace Lanlavik.QrCodeEncoder.DataEncodation.InputRecognition
{
    internal struct RecognitionStruct
    {
        internal Mode Mode { get; private set; }
        internal String EncodingName { get; private set; }
        internal RecognitionStruct(Mode mode, String encodingName)
            : this()
        {
            this.Mode = mode;
            this.EncodingName = encodingName;
        }
    }

}
