using System.Diagnostics.CodeAnalysis;

namespace Valtenor.OsmLibrary.Specifications
{
	/// <summary>
	/// A concrete implementanion of the specification design pattern.
	/// Only contains two elements: a target element which is a simple or complex
	/// identifier of an element being checked for a certain condition and
	/// a condition which can be a simple or complex condition.
	/// </summary>
	/// <remarks>
	/// Example: to find all entrances to a maze that are signposted, 
	/// you can create a Specification with the target element "entrance" 
	/// and a condition "is_signposted". Or you can create a specification with
	/// the target element "entrance" and a complex condition 
	/// "is_signposted and (is_main_entrance or is_gate)".
	/// </remarks>
	public class Specification : ISpatialSpecification
	{
		/// <summary>
		/// The target is optional; IsTargetSpecified reports whether one was set, so null means no
		/// target.
		/// </summary>
		private ISpatialCondition condition;
		private ISpatialSpecification childSpecification;
		private string target;

		#region Constructors
		public Specification()
		{
		}

		public Specification(ISpatialCondition condition)
		{
			this.condition = condition;
		}

		public Specification(string target, ISpatialCondition condition)
		{
			this.target = target;
			this.condition = condition;
		}

		#endregion //Constructors


		/// <summary>
		/// A nested specification; this class only stores it and never evaluates it.
		/// </summary>
		public ISpatialSpecification ChildSpecification
		{
			get
			{
				return this.childSpecification;
			}
			set
			{
				childSpecification = value;
			}
		}

		public ISpatialCondition Condition
		{
			get
			{
				return this.condition;
			}
			set
			{
				this.condition = value;
			}
		}


		/// <summary>
		/// True for any non-null target, including an empty string.
		/// </summary>
		public bool IsTargetSpecified
		{
			get
			{
				return this.target != null;
			}
		}


		public string Target
		{
			get
			{
				return this.target;
			}
			set
			{
				this.target = value;
			}
		}




	}

}
