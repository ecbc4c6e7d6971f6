/*
 * Carries one integer value with an event.
 */
using System;

namespace JalvaTor.Helpers.UIControls
{
	public class ValueChangedEventArgs : EventArgs
	{
		public int Value { get; set; }

		/// <summary>
		/// The only constructor
		/// </summary>
		public ValueChangedEventArgs(int currentValue)
		{
			Value = currentValue;
		}
	}
}
