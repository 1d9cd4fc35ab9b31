/*
 * Fills a two-column, read-only tree list with label/value rows about the product, its license,
 * the operating system, the runtime and the database, and can copy those rows to the clipboard as
 * text. On load the form sets the skin and calls FillTreeList, which appends flat root nodes in a
 * fixed order; rows with both cells empty act as spacers between groups. License rows are added
 * only when the key's Option_OemALDADEX flag is false. The copy button reads the same rows back
 * from the node collection.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Win32;
using JalviNor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
namespace RaldaRa
{
	public partial class AboutBox_SystemInfo : XtraForm
	{
		/// <summary>
		/// Shared by Is64or32Bit and FillTreeList for the OS name, bitness and SQL Server version.
		/// </summary>
		private readonly MyOperatingSystem myOperatingSystem = new MyOperatingSystem();

		private string Is64or32Bit
		{
			get
			{
				// Starts with one text and switches to the other only when Is64BitOS returns true,
				// so any other result yields the default.
				string text = ProtectedStrings.Get(1947);
				if (this.myOperatingSystem.Is64BitOS())
				{
					text = ProtectedStrings.Get(1940);
				}
				return text;
			}
		}

		public AboutBox_SystemInfo()
		{
			this.InitializeComponent();
		}

		private void AboutBox_SystemInfo_Load(object sender, EventArgs e)
		{
			// Sets the skin for the whole application through UserLookAndFeel.Default, then on the
			// tree list itself, before any rows are added.
			UserLookAndFeel.Default.SetSkinStyle(SkinStyle.WXICompact);
			this.treeList1.LookAndFeel.SetSkinStyle(SkinStyle.WXICompact);
			this.FillTreeList();
		}

		private void FillTreeList()
		{
			// Its LicenseKey text is captured once for the license-key row, while its other
			// properties are read many times below.
			LicenseKey14 licenseKey = new LicenseKey14(string.Empty, true);
			string licenseKey2 = licenseKey.LicenseKey;
			// Batches every AppendNode call until EndUnboundLoad at the end of the method; each
			// node gets a null parent, so the tree stays one level deep.
			this.treeList1.BeginUnboundLoad();
			string text = ProtectedStrings.Get(1954);
			// With the OEM flag set, the first row keeps a fixed label instead of product name
			// plus suffix, and all license rows below are skipped.
			if (!licenseKey.Option_OemALDADEX)
			{
				text = licenseKey.ProductName + ProtectedStrings.Get(1985);
			}
			TreeListNode treeListNode = this.treeList1.AppendNode(new object[]
			{
				text,
				this.GetProductVersion()
			}, null);
			TreeListNode treeListNode2 = this.treeList1.AppendNode(new object[]
			{
				string.Empty,
				string.Empty
			}, null);
			// Created here but used only at the end, for the database and library version rows.
			TableVersion tableVersion = new TableVersion();
			if (!licenseKey.Option_OemALDADEX)
			{
				TreeListNode treeListNode3 = this.treeList1.AppendNode(new object[]
				{
					ProtectedStrings.Get(1086),
					licenseKey.SerialNumber
				}, null);
			}
			if (!licenseKey.Option_OemALDADEX)
			{
				TreeListNode treeListNode4 = this.treeList1.AppendNode(new object[]
				{
					ProtectedStrings.Get(2002),
					licenseKey2
				}, null);
			}
			if (!licenseKey.Option_OemALDADEX)
			{
				int licenseType = licenseKey.LicenseType;
				// The same formatted support-end-date text serves both license types; types other
				// than 1 and 2 add no row.
				string arg = string.Format(ProtectedStrings.Get(2025), licenseKey.SupportEndDate);
				if (licenseType == 1)
				{
					TreeListNode treeListNode5 = this.treeList1.AppendNode(new object[]
					{
						ProtectedStrings.Get(2050),
						arg
					}, null);
				}
				else
				{
					if (licenseType == 2)
					{
						TreeListNode treeListNode6 = this.treeList1.AppendNode(new object[]
						{
							ProtectedStrings.Get(2093),
							arg
						}, null);
					}
				}
			}
			if (!licenseKey.Option_OemALDADEX)
			{
				int licenseType_3Dfx = licenseKey.LicenseType_3Dfx;
				string arg2 = string.Format(ProtectedStrings.Get(2025), licenseKey.SupportEndDate);
				// Only 3Dfx license type 2 adds a row, and the date it shows comes from the main
				// SupportEndDate.
				if (licenseType_3Dfx == 2)
				{
					this.treeList1.AppendNode(new object[]
					{
						ProtectedStrings.Get(2122),
						arg2
					}, null);
				}
			}
			if (!licenseKey.Option_OemALDADEX)
			{
				TreeListNode treeListNode7 = this.treeList1.AppendNode(new object[]
				{
					string.Empty,
					string.Empty
				}, null);
				TreeListNode treeListNode8 = this.treeList1.AppendNode(new object[]
				{
					ProtectedStrings.Get(2161),
					string.Empty
				}, null);
				// Unlimited takes precedence over Enterprise; only when neither is set are the
				// full and view counts listed, and the view row appears only when its count is
				// above zero.
				if (licenseKey.Option_LicenseUnlimited)
				{
					TreeListNode treeListNode9 = this.treeList1.AppendNode(new object[]
					{
						ProtectedStrings.Get(2178) + licenseKey.ProductName,
						ProtectedStrings.Get(2189)
					}, null);
				}
				else if (licenseKey.Option_LicenseEnterprise)
				{
					TreeListNode treeListNode10 = this.treeList1.AppendNode(new object[]
					{
						ProtectedStrings.Get(2178) + licenseKey.ProductName,
						ProtectedStrings.Get(2208)
					}, null);
				}
				else
				{
					if (!licenseKey.Option_LicenseUnlimited)
					{
						TreeListNode treeListNode11 = this.treeList1.AppendNode(new object[]
						{
							ProtectedStrings.Get(2178) + licenseKey.ProductName,
							string.Empty
						}, null);
						string value = licenseKey.LicenseFull.ToString();
						TreeListNode treeListNode12 = this.treeList1.AppendNode(new object[]
						{
							ProtectedStrings.Get(2229),
							value
						}, null);
						if (licenseKey.LicenseView > 0)
						{
							string value2 = licenseKey.LicenseView.ToString();
							TreeListNode treeListNode13 = this.treeList1.AppendNode(new object[]
							{
								ProtectedStrings.Get(2258),
								value2
							}, null);
						}
					}
				}
				string value3 = licenseKey.License3Dfx.ToString();
				this.treeList1.AppendNode(new object[]
				{
					ProtectedStrings.Get(2287),
					value3
				}, null);
				bool option_3Dfx_Assembly = licenseKey.Option_3Dfx_Assembly;
				string value4 = ProtectedStrings.Get(2306);
				if (option_3Dfx_Assembly)
				{
					value4 = ProtectedStrings.Get(2311);
				}
				TreeListNode treeListNode14 = this.treeList1.AppendNode(new object[]
				{
					ProtectedStrings.Get(2318),
					value4
				}, null);
			}
			// From here on, rows are added whatever the OEM flag is.
			TreeListNode treeListNode15 = this.treeList1.AppendNode(new object[]
			{
				string.Empty,
				string.Empty
			}, null);
			this.treeList1.AppendNode(new object[]
			{
				ProtectedStrings.Get(2355),
				this.myOperatingSystem.GetWindowsName()
			}, null);
			TreeListNode treeListNode16 = this.treeList1.AppendNode(new object[]
			{
				ProtectedStrings.Get(2388),
				this.Is64or32Bit
			}, null);
			this.treeList1.AppendNode(new object[]
			{
				ProtectedStrings.Get(2417),
				this.CheckForDotVersion()
			}, null);
			TreeListNode treeListNode17 = this.treeList1.AppendNode(new object[]
			{
				string.Empty,
				string.Empty
			}, null);
			// Server name and current database name are read with the same key argument and joined
			// by a separator into one value cell.
			string value5 = MyRegistry.GetDatabaseServerName(false, ProtectedStrings.Get(2442)) + ProtectedStrings.Get(2459) + MyRegistry.GetDatabaseCurrentDatabaseName(false, ProtectedStrings.Get(2442));
			TreeListNode treeListNode18 = this.treeList1.AppendNode(new object[]
			{
				ProtectedStrings.Get(2442),
				value5
			}, null);
			string value6 = ProtectedStrings.Get(2462) + this.myOperatingSystem.GetSqlServerVersion("");
			TreeListNode treeListNode19 = this.treeList1.AppendNode(new object[]
			{
				ProtectedStrings.Get(2521),
				value6
			}, null);
			string versionDatabase = tableVersion.GetVersionDatabase();
			TreeListNode treeListNode20 = this.treeList1.AppendNode(new object[]
			{
				ProtectedStrings.Get(2558),
				versionDatabase
			}, null);
			string versionLibrary = tableVersion.GetVersionLibrary();
			TreeListNode treeListNode21 = this.treeList1.AppendNode(new object[]
			{
				ProtectedStrings.Get(2591),
				versionLibrary
			}, null);
			this.treeList1.EndUnboundLoad();
		}

		/// <summary>
		/// Enumerates the root nodes, which here are all the rows, since FillTreeList appends every
		/// node at root.
		/// </summary>
		private void buttonCopyClipboard_Click(object sender, EventArgs e)
		{
			List<string> list = new List<string>();
			IEnumerator enumerator = this.treeList1.Nodes.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					TreeListNode treeListNode = (TreeListNode)enumerator.Current;
					string rowLabel = treeListNode.GetValue(this.treeList1.Columns[0]).ToString();
					string rowValue = treeListNode.GetValue(this.treeList1.Columns[1]).ToString();
					string line = rowLabel + ProtectedStrings.Get(2622) + rowValue;
					// A spacer row becomes an empty line rather than separator-only text, keeping
					// blank lines between groups in the copied text.
					if (string.IsNullOrEmpty(rowLabel))
					{
						line = string.Empty;
					}
					list.Add(line);
				}
			}
			finally
			{
				// Disposes the enumerator if it implements IDisposable, as a foreach loop would.
				IDisposable disposable;
				if ((disposable = (enumerator as IDisposable)) != null)
				{
					disposable.Dispose();
				}
			}
			// The separator is appended once more after the join, so the last row also ends with
			// it.
			Clipboard.SetText(string.Join(ProtectedStrings.Get(2629), list.ToArray()) + ProtectedStrings.Get(2629));
		}

		private string GetProductVersion()
		{
			// Reads the file version attribute of the executing assembly; without that attribute
			// the version cell is an empty string.
			object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
			string result;
			if (customAttributes.Length == 0)
			{
				result = string.Empty;
			}
			else
			{
				result = ((AssemblyFileVersionAttribute)customAttributes[0]).Version;
			}
			return result;
		}

		private string CheckForDotVersion()
		{
			string text = string.Empty;
			int num = 0;
			RegistryKey obj;
			// Opens the 64-bit registry view explicitly, so the same key is read whether the
			// process runs as 32- or 64-bit; a missing key leaves num at 0.
			using (obj = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(ProtectedStrings.Get(2634)))
			{
				if (obj != null)
				{
					num = Convert.ToInt32(obj.GetValue(ProtectedStrings.Get(2737)));
				}
			}
			// Thresholds are tested from highest down and the first match wins; for example num =
			// 461900 fails 533320 and 528040 but passes 461808 and takes that text.
			if (num >= 533320)
			{
				text = ProtectedStrings.Get(2752);
			}
			else if (num >= 528040)
			{
				text = ProtectedStrings.Get(2781);
			}
			else if (num >= 461808)
			{
				text = ProtectedStrings.Get(2788);
			}
			else if (num >= 461308)
			{
				text = ProtectedStrings.Get(2799);
			}
			else if (num >= 460798)
			{
				text = ProtectedStrings.Get(2810);
			}
			else if (num >= 394802)
			{
				text = ProtectedStrings.Get(2817);
			}
			else if (num >= 394254)
			{
				text = ProtectedStrings.Get(2828);
			}
			else if (num >= 393295)
			{
				text = ProtectedStrings.Get(2839);
			}
			else if (num >= 379893)
			{
				text = ProtectedStrings.Get(2846);
			}
			else if (num >= 378675)
			{
				text = ProtectedStrings.Get(2857);
			}
			else if (num >= 378389)
			{
				text = ProtectedStrings.Get(2868);
			}
			string result;
			// When num is below every threshold, including 0 from a missing key or value, only
			// Environment.Version is returned; otherwise the matched text, Environment.Version and
			// the raw number are formatted together.
			if (string.IsNullOrEmpty(text))
			{
				result = Environment.Version.ToString();
			}
			else
			{
				text = string.Format(ProtectedStrings.Get(2875), text, Environment.Version, num);
				result = text;
			}
			return result;
		}
	}
}
