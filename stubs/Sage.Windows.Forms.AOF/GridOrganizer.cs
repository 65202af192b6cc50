// Stand-in for the WinForms agent framework's grid agent organizer (Sage.Windows.Forms.AOF.Design): it
// publishes the grid and its column lists into the working set and activates the grid agents in order.
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using Sage.AOF;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF.Design
{
	public class GridAgentOrganizer : Component, ISupportInitialize
	{
		public GridAgentOrganizer(IContainer container)
		{
			container?.Add(this);
		}

		/// <summary>The agents, activated in the order they were added.</summary>
		public ArrayList ActivationPipeline { get; } = new ArrayList();

		public string BucketName { get; set; }
		public string ControlColumnsName { get; set; }

		/// <summary>When set, nothing starts at EndInit; the agents wait for <see cref="Activate"/>.</summary>
		public bool DelayActivation { get; set; }

		public GridDataBoundGrid Grid { get; set; }
		public string GridName { get; set; }
		public StringCollection RequiredColumns { get; } = new StringCollection();
		public string RequiredColumnsName { get; set; }
		public string SettingsCoordinatorName { get; set; }
		public WorkingSet workingSet { get; set; }

		/// <summary>
		/// Puts the grid under GridName, the required columns under RequiredColumnsName and the (here
		/// empty) control-column list under ControlColumnsName, then activates each agent on the working set (on this grid when it names none).
		/// </summary>
		public void Activate()
		{
			if (workingSet == null)
				return;
			if (!string.IsNullOrEmpty(GridName))
				workingSet.SetValue(GridName, Grid);
			if (!string.IsNullOrEmpty(RequiredColumnsName))
				workingSet.SetValue(RequiredColumnsName, RequiredColumns);
			if (!string.IsNullOrEmpty(ControlColumnsName) && workingSet.GetValue(ControlColumnsName) == null)
				workingSet.SetValue(ControlColumnsName, new StringCollection());
			foreach (object agent in ActivationPipeline)
			{
				// A grid agent that names no grid works on the organizer's.
				if (agent is GridAgentBase gridAgent && string.IsNullOrEmpty(gridAgent.Grid))
					gridAgent.Grid = GridName;
				(agent as IAgent)?.Activate(workingSet);
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			if (!DelayActivation)
				Activate();
		}
	}
}
