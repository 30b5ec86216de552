/*
 * Callback signature for drawing one feature's geometry with a given style in a render context.
 */
namespace TalsaTor.Interfaces
{
  public delegate void FeatureRenderDelegate(IRenderContext context, IFeature feature, IGeometry geometry, IStyle style);
}
