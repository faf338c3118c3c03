namespace ZENMETOR.Util.Properties
{
	[System.Diagnostics.DebuggerNonUserCode()]
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;
		private static System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("ZENMETOR.Util.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static System.Drawing.Icon k_24
		{
			get
			{
				object obj = ResourceManager.GetObject("k_24", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Icon k_48
		{
			get
			{
				object obj = ResourceManager.GetObject("k_48", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Bitmap main_logo1
		{
			get
			{
				object obj = ResourceManager.GetObject("main_logo1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Icon Market24
		{
			get
			{
				object obj = ResourceManager.GetObject("Market24", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Icon Market32
		{
			get
			{
				object obj = ResourceManager.GetObject("Market32", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Icon MarketPrice24
		{
			get
			{
				object obj = ResourceManager.GetObject("MarketPrice24", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Icon MarketPrice32
		{
			get
			{
				object obj = ResourceManager.GetObject("MarketPrice32", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Icon Modifier24
		{
			get
			{
				object obj = ResourceManager.GetObject("Modifier24", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Icon Modifier32
		{
			get
			{
				object obj = ResourceManager.GetObject("Modifier32", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Icon OpenPrice24
		{
			get
			{
				object obj = ResourceManager.GetObject("OpenPrice24", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Icon OpenPrice32
		{
			get
			{
				object obj = ResourceManager.GetObject("OpenPrice32", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Icon Sublevel24
		{
			get
			{
				object obj = ResourceManager.GetObject("Sublevel24", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Icon Sublevel48
		{
			get
			{
				object obj = ResourceManager.GetObject("Sublevel48", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Icon Weighted24
		{
			get
			{
				object obj = ResourceManager.GetObject("Weighted24", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}

		internal static System.Drawing.Icon Weighted32
		{
			get
			{
				object obj = ResourceManager.GetObject("Weighted32", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}
	}
}
