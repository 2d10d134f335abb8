/*
 * Shows one RippleControlEntry row per derating pattern of an EMDeratingControl: assigning
 * DataSource checks the type, stores the object and rebuilds the top-down list in itemsPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using contracts.contracts.energyManager;

using Jalvalio.ControlLibrary;

namespace UserServiceSoftware.View.EnergyManager
	{
	public partial class SEM_RippleControlControl : JalvalioUserControl
		{
		private EMDeratingControl datasource;

		public object DataSource
			{
			get { return datasource; }
			set
				{
				// Null also fails this check, so UpdateView can read DeratingPatterns without a
				// null test.
				if (!(value is EMDeratingControl))
					throw new ArgumentException("value");
				datasource = value as EMDeratingControl;
				UpdateView();
				}
			}

		public SEM_RippleControlControl()
			{
			InitializeComponent();
			itemsPanel.FlowDirection = FlowDirection.TopDown;
			}

		private void UpdateView()
			{
			IEnumerable<RippleControlEntry> items = datasource.DeratingPatterns.Select(i => { return new RippleControlEntry { Datasource = i }; });
			// Clearing first makes each assignment replace the rows instead of appending to them.
			itemsPanel.Controls.Clear();
			itemsPanel.Controls.AddRange(items.ToArray());
			}
		}
	}
