/*
 * Holds the display state of one barcode type as a list row. Name is derived from Index through
 * the BAR_TYPE type converter. Selected, Selectable and Error raise PropertyChanged only on a real
 * change; Visible and Forbidden raise nothing.
 */
using Galtarix.OmniPageCSDK.IproPlus;
using System;
using System.ComponentModel;
using System.Windows;

namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign
{
	class BarType : INotifyPropertyChanged
	{
		bool selectable = true;
		bool selected;
		Visibility visible;
		bool error = false;
		bool forbidden = false;
		public int LockCount { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

		public bool Selected
		{
			get { return selected; }
			set
			{
				// Comparing before assigning keeps repeated sets of the same value from raising an
				// event.
				bool fire = (selected != value);
				selected = value;
				if (fire && PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
				}
			}
		}

		public string Name
		{
			// Converts Index to text with the converter registered for BAR_TYPE instead of storing
			// a name.
			get { return (string)TypeDescriptor.GetConverter(typeof(BAR_TYPE)).ConvertTo(Index, typeof(string)); }
		}

		public Visibility Visible
		{
			get { return visible; }
			set{ visible = value ; }
		}


		public bool Selectable
		{
			get { return selectable; }
			set
			{
				bool fire = (selectable != value);
				selectable = value;
				if (fire && PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("Selectable"));
				}
			}
		}

		public BAR_TYPE Index { get; set; }

		public bool Error
		{
			get { return error; }
			set
			{
				bool fire = (error != value);
				error = value;
				if (fire && PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("Error"));
				}
			}
		}

		public bool Forbidden
		{
			get 
            { 
                return forbidden; 
            }
			set
			{
                forbidden = value;
                if( forbidden )
                {
                    // Going through Selectable here raises its change event if the entry was
                    // selectable.
                    this.Selectable = false;
                    this.Visible = System.Windows.Visibility.Hidden;
                    // Each true assignment increments LockCount again; setting false clears only
                    // the flag.
                    this.LockCount++;
                }
			}
		}
	}
}
