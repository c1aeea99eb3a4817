// Stand-in for prime31's GoogleSkuInfo: store details of a product; the stand-in has none to give.
public class GoogleSkuInfo
{
}
