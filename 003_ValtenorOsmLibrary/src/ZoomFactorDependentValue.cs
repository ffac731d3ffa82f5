/*
 * Piecewise-linear value over the zoom factor. Pairs are stored sorted by zoom, and Parse builds
 * them from text. CalculateValueForZoomFactor interpolates between neighbouring pairs and holds
 * the first or last value outside their range.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Valtenor.OsmLibrary
{
	/// <summary>
	/// Represents a value that depends on current zoom factor. Provides a string
	/// constructor that parses string consisting of semicolon 
	/// separated list of "ZoomFactor:Value" pairs (where ZoomFactor and Value
	/// must be floating point numbers).
	/// </summary>
	public class ZoomFactorDependentValue
	{
		private static Regex singleValueRegex = new Regex(@"^\s*(?<value>[-+]?\d+(\.\d+)?)\s*$", RegexOptions.Singleline);
		private static Regex valueRegex = new Regex(@"^\s*(?<zoom>[-+]?\d+(\.\d+)?)\s*\:\s*(?<value>[-+]?\d+(\.\d+)?)\s*$", RegexOptions.Singleline);
		/// <summary>
		/// Keys are zoom factors, kept in ascending order; adding a zoom that is already present
		/// throws ArgumentException.
		/// </summary>
		private SortedList<double, double> values = new SortedList<double, double>();


		public ZoomFactorDependentValue(double value)
		{
			this.AddValueForZoomFactor(0.0, value);
		}

		public ZoomFactorDependentValue()
		{
		}


		public void AddValueForZoomFactor(double zoomFactor, double value)
		{
			if (zoomFactor < 0)
				throw new ArgumentOutOfRangeException("zoomFactor", zoomFactor, "Zoom factor must be a nonnegative value.");
			this.values.Add(zoomFactor, value);
		}

		/// <summary>
		/// Example with pairs 0:1 and 10:3: zoom 5 gives (3-1)*(5-0)/(10-0)+1 = 2, while zoom 20
		/// falls through to 3. With no pairs the result is NaN.
		/// </summary>
		public double CalculateValueForZoomFactor(double zoomFactor)
		{
			if (this.values.Count == 0)
				return double.NaN;
			if (this.values.Count == 1)
				return this.values.Values[0];
			if (this.values.Keys[0] > zoomFactor)
				return this.values.Values[0];
			for (int i = 0; i < this.values.Count - 1; i++)
			{
				if (this.values.Keys[i] <= zoomFactor && this.values.Keys[i + 1] > zoomFactor)
				{
					return (this.values.Values[i + 1] - this.values.Values[i]) *
						(zoomFactor - this.values.Keys[i]) / (this.values.Keys[i + 1] - this.values.Keys[i]) + this.values.Values[i];
				}
			}
			return this.values.Values[this.values.Count - 1];
		}


		/// <summary>
		/// Numbers are parsed with the invariant culture, so '.' is the decimal point, and
		/// exponents are not accepted. A lone number becomes a constant at zoom 0. A trailing ';'
		/// leaves an empty piece that fails the regex, and a negative zoom passes the regex but is
		/// rejected by AddValueForZoomFactor.
		/// </summary>
		public static ZoomFactorDependentValue Parse(string s)
		{
			ZoomFactorDependentValue zfd = null;
			Match match = ZoomFactorDependentValue.singleValueRegex.Match(s);
			if (match.Success)
			{
				zfd = new ZoomFactorDependentValue(
					double.Parse(match.Groups["value"].Value, CultureInfo.InvariantCulture));
			}
			else
			{
				zfd = new ZoomFactorDependentValue();
				string[] values = s.Split(';');
				foreach (string v in values)
				{
					match = ZoomFactorDependentValue.valueRegex.Match(v);
					if (!match.Success)
						throw new FormatException(string.Format(CultureInfo.InvariantCulture, "Invalid zoom factor value: '{0}'", v));
					double zoom = double.Parse(match.Groups["zoom"].Value, CultureInfo.InvariantCulture);
					double value = double.Parse(match.Groups["value"].Value, CultureInfo.InvariantCulture);
					zfd.AddValueForZoomFactor(zoom, value);
				}
			}
			return zfd;
		}

	}
}
