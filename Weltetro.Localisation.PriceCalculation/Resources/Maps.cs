namespace Weltetro.Localisation.PriceCalculation.Resources
{
	using System.IO;

	/// <summary>
	/// Map resources (SVG) for GenerateSVGMap.
	/// </summary>
	internal static class Maps
	{
		/// <summary>
		/// Schematic map of Germany: one &lt;svg:a id="regionId"&gt; element per region.
		/// </summary>
		internal static string MapGermanyWithStates
		{
			get
			{
				// The name must match the embedded resource exactly; otherwise the stream is null
				// and StreamReader throws.
				using (Stream _stream = typeof(Maps).Assembly.GetManifestResourceStream("Weltetro.Localisation.PriceCalculation.Resources.MapGermanyWithStates.svg"))
				using (StreamReader _reader = new StreamReader(_stream))
				{
					return _reader.ReadToEnd();
				}
			}
		}
	}
}
