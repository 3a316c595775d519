using System;
using System.Collections.Generic;
using System.Xml;
using WobbrockLib;

namespace Recognizer.Dollar
{
  /// <summary>
  /// Matches a stroke against gesture templates loaded from XML files.
  /// Strokes and templates are brought to the same form: resampled to NumPoints points evenly spaced
  /// along the path, scaled uniformly so that the larger side of the bounding box is 1, and moved so
  /// that the centroid is at the origin. They are not rotated, so orientation counts: a horizontal
  /// line and a vertical line are different gestures. The best template is the one with the smallest
  /// mean distance between corresponding points, taken over both point orders of the stroke, so a
  /// stroke may be drawn from either end.
  /// </summary>
  public class Recognizer
  {
    /// <summary>
    /// Number of points every stroke and template is resampled to.
    /// </summary>
    private const int NumPoints = 64;

    /// <summary>
    /// Preprocessed templates keyed by the path they were loaded from. The ordinal order makes the
    /// result independent of the order in which the files arrive, and loading a path again replaces
    /// its template.
    /// </summary>
    private SortedDictionary<string, Template> _templates = new SortedDictionary<string, Template>(StringComparer.Ordinal);

    /// <summary>
    /// Reads one gesture file and keeps it as a template.
    /// The file is &lt;Gesture Name="..."&gt; with &lt;Point X="..." Y="..." T="..."/&gt; children that
    /// hold the stroke in drawing order, in the units of the strokes given to Recognize with y up;
    /// T may be left out. A file with no Name or no Point is ignored. Malformed XML or numbers throw.
    /// </summary>
    /// <param name="path">
    /// Where the file was loaded from; a later load of the same path replaces the template.
    /// </param>
    /// <param name="reader">
    /// A reader standing on the root element.
    /// </param>
    public void LoadGesture(string path, XmlTextReader reader)
    {
      string name = reader.GetAttribute("Name");
      List<TimePointF> points = new List<TimePointF>();
      while (reader.Read())
      {
        if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Point")
        {
          string t = reader.GetAttribute("T");
          points.Add(new TimePointF(
            XmlConvert.ToSingle(reader.GetAttribute("X")),
            XmlConvert.ToSingle(reader.GetAttribute("Y")),
            t == null ? 0f : XmlConvert.ToSingle(t)));
        }
      }
      if (string.IsNullOrEmpty(name) || points.Count == 0)
      {
        return;
      }
      Template template = new Template();
      template.Name = name;
      template.X = new double[NumPoints];
      template.Y = new double[NumPoints];
      Preprocess(points, template.X, template.Y);
      _templates[path] = template;
    }

    /// <summary>
    /// Finds the loaded template that best matches a stroke. Any stroke of one point or more is
    /// accepted; one whose points all coincide is compared as a single point.
    /// </summary>
    /// <param name="points">
    /// The stroke in drawing order, y up.
    /// </param>
    /// <param name="unused">
    /// Not read; the matching is the same either way.
    /// </param>
    /// <returns>
    /// The result, whose Result is "" when no template is loaded or the stroke is empty.
    /// </returns>
    public NBestList Recognize(List<TimePointF> points, bool unused)
    {
      if (points == null || points.Count == 0 || _templates.Count == 0)
      {
        return new NBestList("");
      }
      double[] xs = new double[NumPoints];
      double[] ys = new double[NumPoints];
      Preprocess(points, xs, ys);
      string best = "";
      double bestDistance = double.MaxValue;
      foreach (Template template in _templates.Values)
      {
        double distance = Math.Min(MeanDistance(xs, ys, template, false), MeanDistance(xs, ys, template, true));
        // A NaN distance never compares smaller, so a stroke with non-finite coordinates gives "".
        if (distance < bestDistance)
        {
          bestDistance = distance;
          best = template.Name;
        }
      }
      return new NBestList(best);
    }

    /// <summary>
    /// Resamples points to NumPoints points evenly spaced along the path, then scales them uniformly
    /// so that the larger side of the bounding box is 1 and moves the centroid to the origin. A path
    /// of length 0 gives NumPoints copies of the first point, left unscaled, at the origin.
    /// </summary>
    /// <param name="points">
    /// At least one point.
    /// </param>
    /// <param name="xs">
    /// Receives the NumPoints x coordinates.
    /// </param>
    /// <param name="ys">
    /// Receives the NumPoints y coordinates.
    /// </param>
    private static void Preprocess(List<TimePointF> points, double[] xs, double[] ys)
    {
      int n = points.Count;
      // along[i] is the path length from the first point to point i.
      double[] along = new double[n];
      for (int i = 1; i < n; i++)
      {
        double dx = points[i].X - points[i - 1].X;
        double dy = points[i].Y - points[i - 1].Y;
        along[i] = along[i - 1] + Math.Sqrt(dx * dx + dy * dy);
      }
      double length = along[n - 1];
      int segment = 0;
      for (int k = 0; k < NumPoints; k++)
      {
        double target = length * k / (NumPoints - 1);
        while (segment < n - 2 && along[segment + 1] < target)
        {
          segment++;
        }
        int next = Math.Min(segment + 1, n - 1);
        double span = along[next] - along[segment];
        double f = span > 0 ? (target - along[segment]) / span : 0;
        f = Math.Max(0, Math.Min(1, f));
        xs[k] = points[segment].X + (points[next].X - points[segment].X) * f;
        ys[k] = points[segment].Y + (points[next].Y - points[segment].Y) * f;
      }

      double cx = 0, cy = 0;
      double minX = xs[0], maxX = xs[0], minY = ys[0], maxY = ys[0];
      for (int k = 0; k < NumPoints; k++)
      {
        cx += xs[k];
        cy += ys[k];
        minX = Math.Min(minX, xs[k]);
        maxX = Math.Max(maxX, xs[k]);
        minY = Math.Min(minY, ys[k]);
        maxY = Math.Max(maxY, ys[k]);
      }
      cx /= NumPoints;
      cy /= NumPoints;
      double size = Math.Max(maxX - minX, maxY - minY);
      double scale = size > 0 ? 1 / size : 1;
      for (int k = 0; k < NumPoints; k++)
      {
        xs[k] = (xs[k] - cx) * scale;
        ys[k] = (ys[k] - cy) * scale;
      }
    }

    /// <summary>
    /// Mean distance between the points of a preprocessed stroke and those of a template.
    /// </summary>
    /// <param name="xs">
    /// The stroke's x coordinates.
    /// </param>
    /// <param name="ys">
    /// The stroke's y coordinates.
    /// </param>
    /// <param name="template">
    /// The template.
    /// </param>
    /// <param name="reversed">
    /// Whether the stroke's points are taken from its last to its first.
    /// </param>
    private static double MeanDistance(double[] xs, double[] ys, Template template, bool reversed)
    {
      double sum = 0;
      for (int k = 0; k < NumPoints; k++)
      {
        int s = reversed ? NumPoints - 1 - k : k;
        double dx = xs[s] - template.X[k];
        double dy = ys[s] - template.Y[k];
        sum += Math.Sqrt(dx * dx + dy * dy);
      }
      return sum / NumPoints;
    }

    /// <summary>
    /// A gesture as kept for matching: its name and its preprocessed points.
    /// </summary>
    private class Template
    {
      /// <summary>
      /// The Name attribute of the file.
      /// </summary>
      public string Name;

      /// <summary>
      /// The NumPoints preprocessed x coordinates.
      /// </summary>
      public double[] X;

      /// <summary>
      /// The NumPoints preprocessed y coordinates.
      /// </summary>
      public double[] Y;
    }
  }
}
