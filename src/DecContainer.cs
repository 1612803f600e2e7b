/*
 * Wraps two embedded Crystal Reports layouts, DecContainer.rpt and DecContainer31.rpt, as typed
 * report classes, and pairs each with a cache-aware component that builds it. Each report class
 * names its embedded layout through ResourceName and reaches its sections purely by position in
 * ReportDefinition.Sections. Each cached component answers the report source's cache questions
 * with fixed values. Its CreateReport hands back a new report object on every call.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace Renlera.DEC.UI
{
	/// <summary>
	/// Report class over DecContainer.rpt; it exposes five sections, and DecContainerRpt fills the
	/// one called Containers.
	/// </summary>
	public class DecContainer : ReportClass
	{
		public DecContainer()
		{
		}

		/// <summary>
		/// The engine loads the layout from the embedded resource with this name; the setter
		/// discards any value, so the name cannot be redirected.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				// Return the name of the rpt resource.
				return "DecContainer.rpt";
			}
			set
			{
				// ignore the setter, since the resource is read only.
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			get
			{
				// Sections are looked up by index, not by name, so reordering sections in the .rpt
				// silently changes what each property returns, and a layout with fewer sections
				// makes these getters throw.
				return ReportDefinition.Sections[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Containers
		{
			get
			{
				// The third section holds the numbered per-slot text objects that DecContainerRpt
				// writes container rows into.
				return ReportDefinition.Sections[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}
	}

	/// <summary>
	/// Cache-aware factory for DecContainer; the properties below are fixed and ignore writes.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedDecContainer : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedDecContainer()
		{
		}

		/// <summary>
		/// Reports to the cache layer that documents from this component may be cached.
		/// </summary>
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
				// ignore the setter, since the value is read only.
			}
		}

		/// <summary>
		/// Database logon information is not shared between cached instances.
		/// </summary>
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
				// ignore the setter, since the value is read only.
			}
		}

		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				// Uses the library's default cache timeout instead of a report-specific one.
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
				// ignore the setter, since the value is read only.
			}
		}

		public virtual ReportDocument CreateReport()
		{
			// A new report object is built on each call, so callers never share one instance's
			// state.
			DecContainer rpt = new DecContainer();
			// Passes this component's Site on so the new report sits in the same container
			// context.
			rpt.Site = Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Supplies no request-specific cache key.
			return null;
		}
	}

	/// <summary>
	/// Same pattern over DecContainer31.rpt with seven sections; the property names do not follow
	/// index order, for example Section8 is index 2 and Section3 is index 3.
	/// </summary>
	public class DecContainer31 : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public DecContainer31()
		{
		}

		public override string ResourceName
		{
			get
			{
				// Return the name of the rpt resource.
				return "DecContainer31.rpt";
			}
			set
			{
				// ignore the setter, since the resource is read only.
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			get
			{
				return ReportDefinition.Sections[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section8
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section9
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				return ReportDefinition.Sections[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return ReportDefinition.Sections[6];
			}
		}
	}

	/// <summary>
	/// Cache-aware factory for DecContainer31, with the same fixed cache settings as
	/// CachedDecContainer.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedDecContainer31 : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedDecContainer31()
		{
		}

		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
				// ignore the setter, since the value is read only.
			}
		}

		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
				// ignore the setter, since the value is read only.
			}
		}

		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
				// ignore the setter, since the value is read only.
			}
		}

		public virtual ReportDocument CreateReport()
		{
			DecContainer31 rpt = new DecContainer31();
			rpt.Site = Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			return null;
		}
	}
}
