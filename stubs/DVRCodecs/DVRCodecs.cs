// Stand-in for the DVR codecs' type library (outside code): the coclass interfaces that the part's
// interop classes name. Nothing in the program creates these codecs.
namespace DVRCodecs
{
	public interface CDecodedSampleFactory : IDecodedSampleFactory { }
	public interface CFilterBasedSampleDecoder : IStreamDecoder2 { }
	public interface CIjgSampleDecoder : IStreamDecoder2 { }
	public interface CJpegTransformation : IJpegTransformation { }
	public interface CSampleDecoder : IStreamDecoder2 { }
	public interface CSimpleTransformation : ISimpleTransformation { }
	public interface CVideoAdjuster : IVideoAdjuster { }
	public interface CVideoDewarper : IVideoDewarper { }
	public interface CVideoDewarperSampleDecoder : IVideoDewarperSampleDecoder { }
	public interface CVideoDownsampler : IVideoDownsampler { }
	public interface CVideoGraphics : IVideoGraphicsEx { }
	public interface CVideoInplaceZoomer : IVideoInplaceZoomer, IVideoInplaceZoomerEx { }
	public interface CVideoSubtitle : IVideoSubtitle { }
	public interface IJpegTransformation { }
	public interface IVideoInplaceZoomer { }
}
