/*
 * Draws the PCI Express tree as a scrollable, printable diagram of boxes and link lines, and opens
 * register windows for a box picked from a context menu shown on mouse-down. The constructor
 * builds nodes from the root complex downward and flattens them into visualNodes. It then lays
 * them out once with SetExtentRegion. Paint, printing and hit testing all walk that list. Each
 * node owns subNodes, which sit inside its box and move with it through Offset, and childNodes,
 * which go in the row below. Register windows are opened through the static parentWindow.
 */
namespace Tophat {
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Printing;

	public class PciExpressTopologyWindow : System.Windows.Forms.Form {

		/// <summary>
		/// Base of everything in the diagram; by default an object is never hit, offers no commands
		/// and reports every command as unhandled.
		/// </summary>
		public abstract class VisualObject {
			public abstract void Draw(Graphics g);

			public virtual VisualObject HitTest(Point pt) {
				return null;
			}

			public virtual String[] GetCommands() {
				return new String[0];
			}

			public virtual bool ProcessCommand (int commandIndex) {
				return false;
			}
		}

		/// <summary>
		/// Offset is relative to the point passed to SetLocation, and Bounds holds the resulting
		/// absolute layout position, so positions are set by layout rather than by callers.
		/// </summary>
		private abstract class ExpressNode : VisualObject {
			protected Rectangle bounds;
			public Rectangle Bounds {
				get {
					return bounds;
				}
				set {
					bounds = value;
				}
			}

			protected Size offset;
			public Size Offset {
				get {
					return offset;
				}
				set {
					offset = value;
				}
			}

			/// <summary>
			/// subNodes are drawn inside this node and repositioned with it; childNodes hang in the
			/// row below and are placed only by SetExtentRegion.
			/// </summary>
			protected ArrayList subNodes = new ArrayList();
			protected ArrayList childNodes = new ArrayList();
			/// <summary>
			/// Space added around each box during layout; the 50 vertical margin is the gap between
			/// a node and its child row.
			/// </summary>
			protected Size margins = new Size(20,50);

			/// <summary>
			/// Returns the first subNode in list order that reports a hit, otherwise this node if
			/// the point is inside its box, otherwise null; subNodes lying outside this box are
			/// never reached.
			/// </summary>
			public override VisualObject HitTest(Point pt) {
				VisualObject hitObject = null;
				if (bounds.Contains(pt)) {
					foreach (ExpressNode node in subNodes) {
						hitObject = node.HitTest(pt);
						if (hitObject != null) {
							return(hitObject);
						}
					}
					return(this);
				} else {
					return(null);
				}
			}

			public ArrayList GetChildren() {
				// Shallow copy, so callers can add these nodes to their own lists without changing
				// this node's childNodes.
				return((ArrayList)(childNodes.Clone()));
			}

			/// <summary>
			/// Pre-order list, parent first, of this node and all descendants through childNodes;
			/// subNodes are left out because their owner draws them.
			/// </summary>
			public ArrayList GetAllChildren() {
				ArrayList all= new ArrayList();
				all.Add(this);
				foreach (ExpressNode child in childNodes) {
					all.AddRange(child.GetAllChildren());
				}
				return(all);
			}

			/// <summary>
			/// One call moves a whole box: the new position is origin plus Offset, and each subNode
			/// is then placed from that position.
			/// </summary>
			public void SetLocation(Point origin) {
				bounds.Location = origin + offset;
				foreach (ExpressNode child in subNodes) {
					child.SetLocation(bounds.Location);
				}
			}

			/// <summary>
			/// Lays out this subtree with its top-left at startingPoint and returns the area it
			/// covers, with children in a row below and this node centred over them. For a 200x100
			/// root with no children at (10,10), the region is 220x150 and the node moves to
			/// (20,10).
			/// </summary>
			public Rectangle SetExtentRegion(Point startingPoint) {
				Rectangle region;

				region = new Rectangle(startingPoint,bounds.Size+margins);
				Point childLocation;
				childLocation = startingPoint;
				// The child row starts below this box plus its vertical margin.
				childLocation.Offset(0,region.Height);
				foreach (ExpressNode child in childNodes) {
					Rectangle extent = child.SetExtentRegion(childLocation);
					region = Rectangle.Union(region,extent);
					// region already includes the child just placed, so the next child starts at
					// that child's right edge, or at this node's margin edge if that is wider.
					childLocation.X = startingPoint.X + region.Width;
				}
				Point thisLocation;
				thisLocation = startingPoint;
				// Centring uses the margin-inclusive width; SetLocation then adds this node's own
				// Offset.
				thisLocation.Offset((region.Width-bounds.Width)/2,0);
				SetLocation(thisLocation);
				return(region);
			}
			
		}

		/// <summary>
		/// Top of the tree: one numbered port per root port and, where a device is connected, a
		/// DeviceNode child and a link to its upstream port.
		/// </summary>
		private class RootComplexNode : ExpressNode {
			private MiriRel.PciExpressRootComplex rootComplex;
			ArrayList links = new ArrayList();

			public RootComplexNode(MiriRel.PciExpressRootComplex rc) {
				rootComplex = rc;
				ExpressPort port;
				DeviceNode device;
				ArrayList myPorts = new ArrayList();
				int portNumber = 0;
				foreach (MiriRel.PciExpressDownstreamPort rootPort in rootComplex.RootPorts) {
					port = new ExpressPort(rootPort);
					subNodes.Add(port);
					myPorts.Add(port);
					port.PortNumber = portNumber;
					++portNumber;
					if (rootPort.ConnectedDevice != null) {
						device = new DeviceNode(rootPort.ConnectedDevice);
						childNodes.Add(device);
						ExpressLink newLink = new ExpressLink(port,device.UpstreamPort);
						links.Add(newLink);
					}
				}

				// The box size must be set before the port spacing below is computed from it.
				bounds.Height = 100;
				bounds.Width = 200;
				// With 3 ports the spacing is 200/4 = 50, giving offsets 40, 90 and 140. The
				// 20-wide ports are then centred at 50, 100 and 150 and sit on the bottom edge, y
				// 80 to 100.
				int portSpacing = bounds.Width/(myPorts.Count + 1);
				Point nextLocation = new Point(0,bounds.Height-20);
				nextLocation.Offset(-10,0);
				foreach (ExpressPort myPort in myPorts) {
					nextLocation.Offset(portSpacing,0);
					myPort.Offset = new Size(nextLocation);
				}
			}

			public override void Draw(System.Drawing.Graphics g) {
				g.DrawRectangle(new Pen(Color.Blue,2),bounds);
				g.DrawString("Root Complex",new Font("Courier",10), Brushes.Black, (new Point(bounds.Left+2,bounds.Top+2)));
				foreach (ExpressNode node in subNodes) {
					node.Draw(g);
				}
				// Only the root complex draws links, and their end points come from port Bounds,
				// so they are right only after layout has placed both ports.
				foreach (ExpressLink link in links) {
					link.Draw(g);
				}
			}
		}

		/// <summary>
		/// Line between a downstream port and the upstream port of the device below it; its HitTest
		/// returns null, so a link is never selected.
		/// </summary>
		private class ExpressLink : VisualObject {
			private ExpressPort downStreamPort;
			private ExpressPort upStreamPort;
			public ExpressLink(ExpressPort downStream, ExpressPort upStream) {
				downStreamPort = downStream;
				upStreamPort = upStream;
			}

			public override void Draw(System.Drawing.Graphics g) {
				// Runs from the top centre of the lower port to the bottom centre of the upper
				// one.
				Point myPoint = new Point(upStreamPort.Bounds.Left+upStreamPort.Bounds.Width/2,upStreamPort.Bounds.Top);
				Point otherPoint = new Point(downStreamPort.Bounds.Left+downStreamPort.Bounds.Width/2,downStreamPort.Bounds.Bottom);
				g.DrawLine(new Pen(Color.Blue,1),myPoint,otherPoint);
			}

			public override VisualObject HitTest(Point pt) {
				return(null);
			}
		}

		private class DeviceNode : ExpressNode {
			private MiriRel.PciExpressDevice expressDevice;
			private ExpressPort upstreamPort;
			public ExpressPort UpstreamPort {
				get {
					return(upstreamPort);
				}
			}

			public DeviceNode(MiriRel.PciExpressDevice device) {
				expressDevice = device;

				upstreamPort = new ExpressPort(expressDevice.UpstreamPort);
				upstreamPort.PortNumber = 0;
				subNodes.Add(upstreamPort);

				FunctionNode functionNode;
				ArrayList functions = new ArrayList();
				int myWidth = 0;
				int maxHeight = 25;
				// Function widths add up to the device width; the tallest function sets the row
				// height, with 25 as the floor.
				foreach(MiriRel.PciExpressFunction function in expressDevice.Functions) {
					functionNode = new FunctionNode(function);
					myWidth += functionNode.Bounds.Width;
					if (functionNode.Bounds.Height > maxHeight) {
						maxHeight = functionNode.Bounds.Height;
					}
					subNodes.Add(functionNode);
					functions.Add(functionNode);
					// Devices under a switch function become this device's children, so layout
					// puts them in the row below the whole device.
					childNodes.AddRange(functionNode.GetChildren());
				}

				// The top 25 pixels hold the 20-high upstream port. With two 150x100 functions the
				// device is 300x125 and the port offset is (300-20)/2 = 140; with no functions it
				// is 0 wide and 50 high.
				bounds.Height = maxHeight+25;
				bounds.Width = myWidth;
				upstreamPort.Offset = new Size((bounds.Width-20)/2,0);

				Point nextLocation = new Point(0,25);
				foreach (ExpressNode node in functions) {
					node.Offset = new Size (nextLocation);
					// Every function box is stretched to the common height so the row lines up.
					node.Bounds = new Rectangle(node.Bounds.Location, new Size(node.Bounds.Width, maxHeight));
					nextLocation.Offset(node.Bounds.Width,0);
				}
			}

			public override void Draw(System.Drawing.Graphics g) {
				g.DrawRectangle(new Pen(Color.Blue,2),bounds);
				foreach (ExpressNode node in subNodes) {
					node.Draw(g);
				}
			}
		}

		/// <summary>
		/// A 150x100 box labelled by port type; a switch upstream function also gets one port per
		/// downstream port and a DeviceNode for each connected device.
		/// </summary>
		private class FunctionNode : ExpressNode {
			private MiriRel.PciExpressFunction expressFunction;
			private String label;
			public FunctionNode(MiriRel.PciExpressFunction function) {
				expressFunction = function;
				if (expressFunction.GetDevicePortType () == MiriRel.PciExpressDevicePortType.SwitchUpstreamPort) {
					// The cast follows the port-type check and throws InvalidCastException if the
					// object is not a PciExpressSwitchFunction.
					MiriRel.PciExpressSwitchFunction switchFunction = (MiriRel.PciExpressSwitchFunction)expressFunction;
					ExpressPort port;
					DeviceNode device;
					foreach(MiriRel.PciExpressDownstreamPort rootPort in switchFunction.DownstreamPorts) {
						port = new ExpressPort(rootPort);
						// Only ports have been added to subNodes so far, so port numbers run 0, 1,
						// 2 in order.
						port.PortNumber = subNodes.Count;
						subNodes.Add(port);
						if (rootPort.ConnectedDevice != null) {
							device = new DeviceNode(rootPort.ConnectedDevice);
							childNodes.Add(device);
						}
					}
				} 
				bounds.Width = 150;
				bounds.Height = 100;
				// Downstream ports are spread along the bottom edge, as the root complex does.
				Point nextLocation = new Point(-10,bounds.Height-20);
				// Non-switch functions have no subNodes, so no ports are placed.
				foreach (ExpressPort downstreamPort in subNodes) {
					nextLocation.Offset(bounds.Width/(subNodes.Count + 1),0);
					downstreamPort.Offset = new Size(nextLocation);
				}
				switch (expressFunction.GetDevicePortType()) {
					case MiriRel.PciExpressDevicePortType.SwitchUpstreamPort:
						label = "Switch";
						break;
					case MiriRel.PciExpressDevicePortType.PciExpressToPciBridge:
						label = "PCIE/PCI Bridge";
						break;
					default:
						label = expressFunction.PrimaryPciFunction.GetClassCodeString();
						break;
				}
			}


			public override void Draw(System.Drawing.Graphics g) {
				g.DrawRectangle(new Pen(Color.Blue,1),bounds);
				StringFormat format = new StringFormat();
				// Long labels are cut with an ellipsis on one line instead of wrapping inside the
				// box.
				format.Trimming = StringTrimming.EllipsisCharacter;
				format.FormatFlags |= StringFormatFlags.NoWrap;
				g.DrawString(label,new Font("Courier",10), Brushes.Black, bounds,format);
				foreach (ExpressNode node in subNodes) {
					node.Draw(g);
				}
			}

			public override String[] GetCommands() {
				return new String[] {"Show PCI Registers"};
			}

			/// <summary>
			/// Index 0 opens a register window for the primary PCI function. The window is placed
			/// at the parent's next child location and pulled back inside the primary screen's
			/// working area. true is returned for any index.
			/// </summary>
			public override bool ProcessCommand (int commandIndex) {
				switch (commandIndex) {
					case 0: {
						RegisterAccessWindow childWindow;
						childWindow = new RegisterAccessWindow (expressFunction.PrimaryPciFunction.PciRegisters,parentWindow, false);
						childWindow.Location = parentWindow.GetNextChildLocation ();

						// adjust positioning if child goes off the screen
						if (childWindow.Bounds.Right > Screen.PrimaryScreen.WorkingArea.Right) {
							childWindow.Left = Screen.PrimaryScreen.WorkingArea.Right - childWindow.Bounds.Width;
						}
						if (childWindow.Bounds.Bottom > Screen.PrimaryScreen.WorkingArea.Bottom) {
							childWindow.Top = Screen.PrimaryScreen.WorkingArea.Bottom - childWindow.Bounds.Height;
						}
						parentWindow.AddDeviceSpecificWindow(childWindow);
						childWindow.Show ();
					}
						break;
				}
				return(true);
			}
		}

		/// <summary>
		/// 20x20 box showing its port number; its command opens the registers of the port's PCI
		/// function.
		/// </summary>
		private class ExpressPort : ExpressNode {
			private MiriRel.PciExpressPort expressPort;
			private int portNumber;
			public int PortNumber {
				get {
					return(portNumber);
				}
				set {
					portNumber = value;
				}
			}

			public ExpressPort(MiriRel.PciExpressPort port) {
				expressPort = port;
				portNumber = 0;
				bounds.Height = 20;
				bounds.Width = 20;
			}

			public override void Draw(System.Drawing.Graphics g) {
				g.DrawRectangle(new Pen(Color.Blue,1),bounds);
				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				g.DrawString(portNumber.ToString(),new Font("Courier",8), Brushes.Black, bounds ,format);
				foreach (ExpressNode node in subNodes) {
					node.Draw(g);
				}
			}

			public override String[] GetCommands() {
				return new String[] {"Show PCI Registers"};
			}

			/// <summary>
			/// Same steps as the function command, applied to the port's own PCI function.
			/// </summary>
			public override bool ProcessCommand (int commandIndex) {
				switch (commandIndex) {
					case 0: {
						RegisterAccessWindow childWindow;
						childWindow = new RegisterAccessWindow (expressPort.PciFunction.PciRegisters,parentWindow, false);
						childWindow.Location = parentWindow.GetNextChildLocation ();

						// adjust positioning if child goes off the screen
						if (childWindow.Bounds.Right > Screen.PrimaryScreen.WorkingArea.Right) {
							childWindow.Left = Screen.PrimaryScreen.WorkingArea.Right - childWindow.Bounds.Width;
						}
						if (childWindow.Bounds.Bottom > Screen.PrimaryScreen.WorkingArea.Bottom) {
							childWindow.Top = Screen.PrimaryScreen.WorkingArea.Bottom - childWindow.Bounds.Height;
						}
						parentWindow.AddDeviceSpecificWindow(childWindow);
						childWindow.Show ();
					}
						break;
				}
				return(true);
			}
		}

		private MiriRel.PciEnvironment pciEnv;
		private MiriRel.PciExpressEnvironment pciExpressEnv;
		/// <summary>
		/// Self-drawing nodes in pre-order from the root; list order also decides which node wins a
		/// mouse hit.
		/// </summary>
		private ArrayList visualNodes = new ArrayList();
		/// <summary>
		/// Object under the last mouse-down, or null; context menu commands act on it.
		/// </summary>
		private VisualObject selectedObject;
		/// <summary>
		/// Static, so it is shared by every instance of this window and read by the nested node
		/// classes; each new window overwrites it.
		/// </summary>
		private static DeviceNavigationWindow parentWindow;

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem fileCloseMenuItem;
		private System.Windows.Forms.MenuItem filePrintMenuItem;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem actionsRescanMenuItem;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem command1;
		private System.Windows.Forms.MenuItem command2;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the diagram once. visualNodes holds references, so the positions set afterwards
		/// by SetExtentRegion are the ones Paint uses.
		/// </summary>
		public PciExpressTopologyWindow(DeviceNavigationWindow parent, MiriRel.PciEnvironment pciEnv) {
			InitializeComponent();
			parentWindow = parent;
			this.pciEnv = pciEnv;
			pciExpressEnv = new MiriRel.PciExpressEnvironment (this.pciEnv);
			RootComplexNode root = new RootComplexNode (pciExpressEnv.RootComplex);
			visualNodes.AddRange(root.GetAllChildren());
			Rectangle extent = root.SetExtentRegion(new Point(10,10));
			this.AutoScrollMinSize = extent.Size;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PciExpressTopologyWindow));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.filePrintMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.fileCloseMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.actionsRescanMenuItem = new System.Windows.Forms.MenuItem();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.command1 = new System.Windows.Forms.MenuItem();
			this.command2 = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItem1,
																					 this.menuItem2});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.filePrintMenuItem,
																					  this.menuItem3,
																					  this.fileCloseMenuItem});
			this.menuItem1.Text = "&File";
			// 
			// filePrintMenuItem
			// 
			this.filePrintMenuItem.Index = 0;
			this.filePrintMenuItem.Text = "&Print";
			this.filePrintMenuItem.Click += new System.EventHandler(this.FilePrintMenuItem_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// fileCloseMenuItem
			// 
			this.fileCloseMenuItem.Index = 2;
			this.fileCloseMenuItem.Text = "&Close";
			this.fileCloseMenuItem.Click += new System.EventHandler(this.FileCloseMenuItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.actionsRescanMenuItem});
			this.menuItem2.Text = "&Actions";
			// 
			// actionsRescanMenuItem
			// 
			this.actionsRescanMenuItem.Enabled = false;
			this.actionsRescanMenuItem.Index = 0;
			this.actionsRescanMenuItem.Text = "&Rescan";
			this.actionsRescanMenuItem.Click += new System.EventHandler(this.ActionsRescanMenuItem_Click);
			// 
			// printDocument
			// 
			this.printDocument.DocumentName = "PCI Express Topology";
			this.printDocument.OriginAtMargins = true;
			this.printDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDocument_EndPrint);
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument_PrintPage);
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.command1,
																						this.command2});
			// 
			// command1
			// 
			this.command1.Index = 0;
			this.command1.Text = "command1";
			this.command1.Visible = false;
			this.command1.Click += new System.EventHandler(this.Command1_Click);
			// 
			// command2
			// 
			this.command2.Index = 1;
			this.command2.Text = "command2";
			this.command2.Visible = false;
			this.command2.Click += new System.EventHandler(this.Command2_Click);
			// 
			// PciExpressTopologyWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(688, 549);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "PciExpressTopologyWindow";
			this.Text = "PCI Express Topology";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PciExpressTopologyWindow_MouseDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PciExpressTopologyWindow_Closing);
			this.Load += new System.EventHandler(this.PciExpressTopologyWindow_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PciExpressTopologyWindow_Paint);

		}
		#endregion

		private void ActionsRescanMenuItem_Click(object sender, System.EventArgs e) {		
		}

		private void FileCloseMenuItem_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		private void FilePrintMenuItem_Click(object sender, System.EventArgs e) {
			PrintDialog printDialog = new PrintDialog();
			printDialog.Document = printDocument;
			if (printDialog.ShowDialog() == DialogResult.OK) {
				printDocument.Print();
			}
		}

		/// <summary>
		/// The parent is told before the bounds are saved. When the window is maximized or
		/// minimized, RestoreBounds is stored so the normal size comes back.
		/// </summary>
		private void PciExpressTopologyWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			parentWindow.ClosePciExpressTopologyWindow();

			// and save the window size/placement
			AppRegistry.SaveWindowBoundsInRegistry (TophatWindowCode.PciExpressTopology, WindowState == FormWindowState.Normal ? new Rectangle(Location,Size) : RestoreBounds);
		}

		private void PciExpressTopologyWindow_Load(object sender, System.EventArgs e) {
			// get the last saved window size and position from the windows registry
			Rectangle savedBounds = AppRegistry.GetWindowBoundsFromRegistry(TophatWindowCode.PciExpressTopology);
			// An empty rectangle means nothing was saved, so the window is placed like a child
			// window and kept inside the working area.
			if (savedBounds.IsEmpty) {
				Location = parentWindow.GetNextChildLocation ();

				// adjust positioning if child goes off the screen
				if (this.Bounds.Right > Screen.PrimaryScreen.WorkingArea.Right) {
					this.Left = Screen.PrimaryScreen.WorkingArea.Right - this.Bounds.Width;
				}
				if (this.Bounds.Bottom > Screen.PrimaryScreen.WorkingArea.Bottom) {
					this.Top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Bounds.Height;
				}
			} else {
				Bounds = savedBounds;
			}
		}

		private void PciExpressTopologyWindow_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			// AutoScrollPosition is zero or negative, so drawing shifts up and left by the
			// scrolled amount.
			e.Graphics.TranslateTransform(AutoScrollPosition.X,AutoScrollPosition.Y);
			foreach (ExpressNode node in visualNodes) {
				node.Draw(e.Graphics);
			}
		}

		// print the visible visual objects in their current positions
		private void PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
			// No scroll transform here: nodes print at layout coordinates measured from the page
			// margins, since OriginAtMargins is set.
			foreach (ExpressNode node in visualNodes) {
				node.Draw(e.Graphics);
			}
		}

		private void PrintDocument_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
			MessageBox.Show ("The PCI Express Topology View has been printed.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void PciExpressTopologyWindow_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			Point mousePt = new Point (e.X, e.Y);
			selectedObject = null;
			// The first node in list order whose box contains the point wins. The client point is
			// moved by the scroll position, and the mouse button is not checked.
			foreach (ExpressNode node in visualNodes) {
				// Scrolled down 100, AutoScrollPosition.Y is -100, so a click at client y 50 is
				// tested at layout y 150.
				selectedObject = node.HitTest(mousePt - new Size(AutoScrollPosition));
				if (selectedObject != null) {
					String[] commands = selectedObject.GetCommands();
					// Every item is hidden first so commands from an earlier selection do not
					// linger.
					foreach (MenuItem menuCommand in contextMenu.MenuItems) {
						menuCommand.Visible = false;
					}
					int commandIndex = 0;
					foreach (String command in commands) {
						// Command i goes into menu item i, and Command1_Click and Command2_Click
						// pass indexes 0 and 1 back to ProcessCommand.
						contextMenu.MenuItems[commandIndex].Text = command;
						contextMenu.MenuItems[commandIndex].Visible = true;
						++commandIndex;
					}
					// The menu appears at the unshifted client point, where the click happened.
					contextMenu.Show(this,mousePt);
					break;
				}
			}
			
		}

		/// <summary>
		/// Does nothing when the last mouse-down hit no object.
		/// </summary>
		private void Command1_Click(object sender, System.EventArgs e) {
			if (selectedObject == null) {
				return;
			}
			selectedObject.ProcessCommand(0);
		}

		private void Command2_Click(object sender, System.EventArgs e) {
			if (selectedObject == null) {
				return;
			}
			selectedObject.ProcessCommand(1);
		}
	}
}
