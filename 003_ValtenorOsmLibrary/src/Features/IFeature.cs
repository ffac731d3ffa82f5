/*
 * Contract for a spatial feature that holds point, polyline and polygon elements, with bounds, a
 * reference and a name. It can be filtered by a spatial condition in two variants, merged with
 * another feature, or split into groups keyed by the int a function returns for each element.
 */
using System;
using System.Collections.Generic;
using Valtenor.Geometry;

namespace Valtenor.OsmLibrary.Features
{
    public interface IFeature
    {
        Bounds2 Bounds { get; }
        FeatureReference FeatureReference { get; }
        bool IsEmpty { get; }
        bool IsFiltered { get; }
        string Name { get; }
        IList<IFeaturePointElement> Points { get; }
        IList<IFeaturePolylineElement> Polylines { get; }
        IList<IFeaturePolygonElement> Polygons { get; }

        IFeature ApplyFilter(ISpatialCondition filter);
        IFeature ApplyFilterNegative(ISpatialCondition filter);
        void Merge(IFeature feature);
        IDictionary<int, IFeature> Split(Func<IFeatureElement, int> splitFunction);
    }
}
