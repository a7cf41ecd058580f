using imos.Data;

namespace ElementManagerControl.HelperClassen.FieldGenerators
{
	/// <summary>
	/// Aufbau der Argumente für das DataChangedEvent.
	/// </summary>
	public class DataChangedEventArgs
	{
		/// <summary>
		/// Daten, welche geändert werden sollen.
		/// </summary>
		public IimosData Data { get; set; }

		/// <summary>
		/// Wert, welcher für die Datenänderung verwendet werden soll.
		/// </summary>
		public object Value { get; set; }

		/// <summary>
		/// Name des zu änderunden Valuefelds.
		/// </summary>
		public string ValueField { get; set; }
	}
}
