/*
 * Fetches the feature identified by a feature reference.
 */
namespace Valtenor.OsmLibrary.Features
{
	public interface IFeatureLoader
	{
		IFeature FetchFeature(FeatureReference featureReference);
	}
}
