namespace UserServiceSoftware.Properties
	{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	public class Images_Inverters {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Images_Inverters() {
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UserServiceSoftware.Properties.Images.Inverters", typeof(Images_Inverters).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		public static System.Drawing.Bitmap Melmeto_HighEfficency_3000_3600_200x350px {
			get {
				object obj = ResourceManager.GetObject("Melmeto_HighEfficency_3000_3600_200x350px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap JMS_Cyrara_3000_3600_200x350px {
			get {
				object obj = ResourceManager.GetObject("JMS_Cyrara_3000_3600_200x350px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap No_Picture_found_200x350px {
			get {
				object obj = ResourceManager.GetObject("No_Picture_found_200x350px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap QuariLin_200x350px {
			get {
				object obj = ResourceManager.GetObject("QuariLin_200x350px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap FenriMex_PlugnPlay_Front_400x628px {
			get {
				object obj = ResourceManager.GetObject("FenriMex_PlugnPlay_Front_400x628px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap JalvalioGrid_10000_3ph_200x350px {
			get {
				object obj = ResourceManager.GetObject("JalvalioGrid_10000_3ph_200x350px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap JalvalioGrid_10000plus_3ph_200x350px {
			get {
				object obj = ResourceManager.GetObject("JalvalioGrid_10000plus_3ph_200x350px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap JalvalioGrid_1800x_4200x_200x350px {
			get {
				object obj = ResourceManager.GetObject("JalvalioGrid_1800x_4200x_200x350px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap JalvalioGrid_3000_3600_200x350px {
			get {
				object obj = ResourceManager.GetObject("JalvalioGrid_3000_3600_200x350px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap JalvalioGrid_8000_3ph_200x350px {
			get {
				object obj = ResourceManager.GetObject("JalvalioGrid_8000_3ph_200x350px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap JalvalioGrid_8000plus_3ph_200x350px {
			get {
				object obj = ResourceManager.GetObject("JalvalioGrid_8000plus_3ph_200x350px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap JalvalioGrid_9000_3ph_200x350px {
			get {
				object obj = ResourceManager.GetObject("JalvalioGrid_9000_3ph_200x350px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap JalvalioGrid_SEM_S_200x350px {
			get {
				object obj = ResourceManager.GetObject("JalvalioGrid_SEM_S_200x350px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		public static System.Drawing.Bitmap Sunplug_eco_240x355px {
			get {
				object obj = ResourceManager.GetObject("Sunplug_eco_240x355px", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
}
