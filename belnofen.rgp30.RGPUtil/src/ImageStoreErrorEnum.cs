/*
 * Outcome codes for image storage, where Success is zero and so the default value.
 */
namespace belnofen.rgp30.RGPUtil
{
	public enum ImageStoreErrorEnum
	{
        Success,
		TooLargeSize,
        StoreNotFound,
        PathNotFound,
		InvalidImage,
        Unknown
	}
}
