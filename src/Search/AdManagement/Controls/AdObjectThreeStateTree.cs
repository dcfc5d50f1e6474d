/*
 * A WinForms control that shows the current user's current account as a three-state tree of
 * account, campaign and ad group nodes, with children loaded only when a node is expanded. A full
 * load starts on a BackgroundWorker, which calls LoadAdObjects(leaf, searchType, isReload) and
 * hands the node building to LoadUsers on the UI thread; OnloadCompleted then re-enables the tree
 * and raises ObjectLoaded. Reload requests arrive through the ReloadTreeManager singleton's
 * ReloadTreeChanged event: a full reload rebuilds the tree, and otherwise each object's node is
 * found along its account/campaign/ad group path and refreshed. An unloaded branch is marked by a
 * single untagged placeholder child, which ExpendNode replaces with sorted child nodes. Each
 * node's font, colour and icon come from the object's LocalStatus and LocalState, mapped through
 * two image-index dictionaries that are filled at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.Search.AdManagement.Controls {
	public class AdObjectThreeStateTree : SageUserControl {
		/// <summary>
		/// Padding character for TreeNodeRegulator; SPACE[0] is the same character as a char for
		/// TrimEnd.
		/// </summary>
		private const string SPACE = " ";
		public event EventHandler ObjectLoaded;
		/// <summary>
		/// Called from OnTreeNodeCheckedChange whenever the inner tree reports a check change; if
		/// it is null, check changes are simply not forwarded.
		/// </summary>
		public Action<TreeViewEventArgs> TreeNodeCheckedChange;
		/// <summary>
		/// Optional filter used by CheckValidNode; when it is null, every object that passes the
		/// other rules in AllowableAppendedObject is shown.
		/// </summary>
		public Func<SEMObjectBase, bool> CheckAppendNode;
		private ObjectTree.ReloadTreeManager reloadChanger;
		/// <summary>
		/// Indexed directly by ObjectDetailType when nodes are created, so every object shown must
		/// have a detail type added in InitializeControl, or the lookup throws
		/// KeyNotFoundException.
		/// </summary>
		protected IDictionary<SEMObjectDetailType, int> dicObjTypeImages;
		private IDictionary<SEMObjectImageStatus, int> dicObjStatusImages;

		/// <summary>
		/// When true, deleted objects stay in the tree and are drawn struck out; when false,
		/// AllowableAppendedObject drops them.
		/// </summary>
		private bool loadDeletedObject = true;
		public bool LoadDeletedObject {
			get { return loadDeletedObject; }
			set { loadDeletedObject = value; }
		}
		/// <summary>
		/// Deepest object type that may have children: nodes of this type get no placeholder, so
		/// they never show an expand glyph. LoadAdObjects(leafLevel, …) overwrites it.
		/// </summary>
		protected SEMObjectType _leafLevel = SEMObjectType.AdGroup;

		/// <summary>
		/// Single shared instance that the VisibleChanged handler adds while the tree is empty, and
		/// that OnloadCompleted removes again.
		/// </summary>
		private TreeNode loadingNode = new TreeNode(SR.AccountView_Loading);
		protected SearchEngineType? searchEngine = null;


		/// <summary>
		/// Shown when no node was built for the current account; the same instance is reused on
		/// every load.
		/// </summary>
		private TreeNode emptyAccountNode = new TreeNode() { Text = SR.AccountView_NoAccount, Tag = new PhoenixAccount() };

		public AdObjectThreeStateTree() {
			InitializeComponent();
			// At design time the theme service and the reload singleton are not touched, so the
			// control can be shown in the designer.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
				InitializeControl();
			}
		}

		private void InitializeControl() {
			dicObjTypeImages = new Dictionary<SEMObjectDetailType, int>();
			dicObjStatusImages = new Dictionary<SEMObjectImageStatus, int>();

			// These indices are only meaningful against theme.Pixel16ImageList, which is assigned
			// to the tree below, so both must come from the same theme.
			var theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
			dicObjTypeImages.Add(SEMObjectDetailType.PhoenixAccount, theme.GetPixel16ImageIndex("Account_16.png"));
			dicObjTypeImages.Add(SEMObjectDetailType.PhoenixCampaign, theme.GetPixel16ImageIndex("Campaign_16.png"));
			dicObjTypeImages.Add(SEMObjectDetailType.PhoenixAdGroup, theme.GetPixel16ImageIndex("AdGroup_16.png"));
			dicObjTypeImages.Add(SEMObjectDetailType.BeidouAccount, theme.GetPixel16ImageIndex("Account_16.png"));
			dicObjTypeImages.Add(SEMObjectDetailType.BeidouCampaign, theme.GetPixel16ImageIndex("Campaign_16.png"));
			dicObjTypeImages.Add(SEMObjectDetailType.BeidouAdGroup, theme.GetPixel16ImageIndex("AdGroup_16.png"));

			dicObjStatusImages.Add(SEMObjectImageStatus.CampaignError, theme.GetPixel16ImageIndex("Campaign_Error_16.png"));
			dicObjStatusImages.Add(SEMObjectImageStatus.AdGroupError, theme.GetPixel16ImageIndex("AdGroup_Error_16.png"));
			dicObjStatusImages.Add(SEMObjectImageStatus.AccountError, theme.GetPixel16ImageIndex("Account_Error_16.png"));

			dicObjStatusImages.Add(SEMObjectImageStatus.CampaignWarning, theme.GetPixel16ImageIndex("Campaign_Warning_16.png"));
			dicObjStatusImages.Add(SEMObjectImageStatus.AdGroupWarning, theme.GetPixel16ImageIndex("AdGroup_Warning_16.png"));
			dicObjStatusImages.Add(SEMObjectImageStatus.AccountWarning, theme.GetPixel16ImageIndex("Account_16.png"));

			dicObjStatusImages.Add(SEMObjectImageStatus.Locked, theme.GetPixel16ImageIndex("Lock_16.png"));
			dicObjStatusImages.Add(SEMObjectImageStatus.Download, theme.GetPixel16ImageIndex("Download_16.png"));
			dicObjStatusImages.Add(SEMObjectImageStatus.DownloadError, theme.GetPixel16ImageIndex("Download_Error_16.png"));

			dicObjStatusImages.Add(SEMObjectImageStatus.Upload, theme.GetPixel16ImageIndex("Upload_16.png"));
			dicObjStatusImages.Add(SEMObjectImageStatus.UploadError, theme.GetPixel16ImageIndex("Upload_Error_16.png"));

			AccountsTreeView.ImageList = theme.Pixel16ImageList;
			AccountsTreeView.ShowNodeToolTips = false;
			AccountsTreeView.OnTreeNodeCheckedChange = OnTreeNodeCheckedChange;
			this.reloadChanger = ReloadTreeManager.Instance();
			// The singleton holds this handler until DisposeEvents removes it when the handle is
			// destroyed.
			this.reloadChanger.ReloadTreeChanged += reloadChanger_ReloadTreeChanged;
		}

		private void OnTreeNodeCheckedChange(TreeViewEventArgs e) {
			if (TreeNodeCheckedChange != null) {
				TreeNodeCheckedChange(e);
			}
		}

		#region 监听节点树改变事件

		/// <summary>
		/// May be raised on any thread. A full reload clears the tree and rebuilds it from
		/// e.ReloadObjects on the UI thread; otherwise each object is marshalled and refreshed one
		/// at a time.
		/// </summary>
		private void reloadChanger_ReloadTreeChanged(object sender, ObjectTree.TreeNodeEventArgs e) {
			if (e.IsReloadAll) {
				if (this.InvokeRequired) {
					this.Invoke(new Action(() => {
						AccountsTreeView.Nodes.Clear();
						LoadAdObjects(null, e.ReloadObjects);
					}));
				} else {
					AccountsTreeView.Nodes.Clear();
					LoadAdObjects(null, e.ReloadObjects);
				}
			} else {
				foreach (var semObj in e.ReloadObjects) {
					if (this.InvokeRequired) {
						this.Invoke(new UpdateNodeHandler(ReloadTreeNodeOnDemand), new object[] { semObj });
					} else {
						ReloadTreeNodeOnDemand(semObj);
					}
				}
			}
		}
		#endregion 监听节点树改变事件

		#region AdObject TreeNode 帮助方法
		//对节点的文本进行一些处理
		private void TreeNodeRegulator(ref TreeNode regulatorNode) {
			SEMObjectBase adObject = regulatorNode.Tag as SEMObjectBase;
			if (adObject != null) {
				if (adObject.LocalStatus != SEMObjectStatus.None) {
					// Only nodes with a local status are padded. Trailing spaces are trimmed, then
					// length/6 + wordCount/4 spaces are added, using the untrimmed length.
					// Example: "Campaign A" has 10 chars and 2 words, so 10/6 + 2/4 = 1 + 0 = 1
					// space is appended.
					string tmpNodeText = regulatorNode.Text.TrimEnd(SPACE[0]);
					int spaceCount = tmpNodeText.Split(new string[] { SPACE }, StringSplitOptions.None).Length;
					int repaceTime = regulatorNode.Text.Length / 6 + spaceCount / 4;
					StringBuilder strSpaceReplace = new StringBuilder(repaceTime);
					for (int i = 0; i < repaceTime; i++) {
						strSpaceReplace.Append(SPACE);
					}

					regulatorNode.Text = tmpNodeText + strSpaceReplace.ToString();
				}
			}
		}

		/// <summary>
		/// Tag must be set first, because the tooltip, state-image and padding helpers all read the
		/// object from Tag. The state image may then replace the type image passed in here.
		/// </summary>
		private TreeNode CreateAdObjectTreeNode(SEMObjectBase semObj, int imageIndex) {
			TreeNode _node = new TreeNode(semObj.Name, imageIndex, imageIndex);
			_node.Tag = semObj;
			UpdateAdObjectTreeNodeToolTipText(_node);
			UpdateAdObjectTreeNodeStateImage(_node);
			TreeNodeRegulator(ref _node);
			return _node;
		}

		/// <summary>
		/// An empty node with a null Tag; IsTreeNodeLoaded reads a lone child like this as
		/// "children not loaded yet", and its presence makes the expand glyph appear.
		/// </summary>
		private TreeNode CreateDelayLoadTreeNode() {
			return new TreeNode();
		}

		/// <summary>
		/// Lets LoadAdObjects add top-level nodes from any thread by marshalling Nodes.Add onto the
		/// tree's thread when needed.
		/// </summary>
		private void AddAccountTreeViewNode(TreeNode node) {
			if (this.AccountsTreeView.InvokeRequired) {
				this.AccountsTreeView.Invoke(new Func<TreeNode, int>(this.AccountsTreeView.Nodes.Add), new object[] { node });
			} else {
				this.AccountsTreeView.Nodes.Add(node);
			}
		}
		#endregion AdObject TreeNode 帮助方法

		#region LoadAdObjects
		public void LoadAdObjects() {
			// Default load: ad groups as leaves, no search engine filter, not a reload.
			BackGroundWorkLoadAdObjects(new LoadArgs(null, SEMObjectType.AdGroup));
		}

		/// <summary>
		/// Non-null exactly while a load is running; BackGroundWorkLoadAdObjects ignores new
		/// requests until OnloadCompleted disposes the worker and clears it.
		/// </summary>
		private BackgroundWorker loadWorkder;
		private void loadWorkder_DoWork(object sender, DoWorkEventArgs e) {
			// Worker threads do not take on the UI thread's culture, so it is copied here so that
			// culture-dependent text built during the load matches the UI.
			Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
			Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
			var args = e.Argument as LoadArgs;
			var type = args.LoadLeafType;
			var searchType = args.SearchType;
			LoadAdObjects(type, searchType, false);
		}

		private void loadWorkder_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// State is reset before the error is reported, so the tree is re-enabled even when the
			// load failed.
			OnloadCompleted();
			if (e.Error != null) {
				ExceptionHandler.HandleError(e.Error);
			}
		}

		private void OnloadCompleted() {
			// Re-invokes itself on the UI thread, because it touches controls.
			if (this.InvokeRequired) {
				this.Invoke(new Action(OnloadCompleted));
				return;
			}
			//重置状态
			AccountsTreeView.VisibleChanged -= AccountsTreeView_VisibleChanged;
			AccountsTreeView.Enabled = true;
			if (loadWorkder != null) {
				loadWorkder.Dispose();
				loadWorkder = null;
			}
			AccountsTreeView.Nodes.Remove(loadingNode);
			Cursor = Cursors.Default;

			if (this.ObjectLoaded != null) {
				ObjectLoaded.Invoke(AccountsTreeView, EventArgs.Empty);
			}
		}

		private void AccountsTreeView_VisibleChanged(object sender, EventArgs e) {
			// The loading node is added only when the control becomes visible while the tree is
			// still empty.
			if (Visible && AccountsTreeView.Nodes.Count == 0) {
				AccountsTreeView.Nodes.Add(loadingNode);
				Cursor = Cursors.WaitCursor;
			}
		}

		/// <summary>
		/// Clears and disables the tree until OnloadCompleted runs; a call made while a load is
		/// already running has no effect.
		/// </summary>
		public void BackGroundWorkLoadAdObjects(LoadArgs loadArg) {
			if (loadWorkder == null) {
				loadWorkder = new BackgroundWorker();
				loadWorkder.DoWork += new DoWorkEventHandler(loadWorkder_DoWork);
				loadWorkder.RunWorkerCompleted += new RunWorkerCompletedEventHandler(loadWorkder_RunWorkerCompleted);
				AccountsTreeView.Nodes.Clear();
				AccountsTreeView.Enabled = false;
				loadWorkder.RunWorkerAsync(loadArg);
			}
		}

		/// <summary>
		/// Builds at most the current account node: users are matched to CurrentUser by hash code,
		/// and accounts to CurrentAccount by ID. The node's Tag is the manager's CurrentAccount
		/// itself, not the matching child found in users.
		/// </summary>
		protected virtual void LoadAdObjects(TreeNode prentNode, IEnumerable<SEMObjectBase> users) {
			TreeNode accountNode = null;
			Action setCurrentNodeDelegate = null;

			if (SEMObjectManagementManager.Manager.CurrentUser != null && SEMObjectManagementManager.Manager.CurrentAccount != null) {
				foreach (SEMObjectBase user in users.Where(u => u.GetHashCode() == SEMObjectManagementManager.Manager.CurrentUser.GetHashCode())) {
					var accounts = user.Children.Where(acc => acc.ID == SEMObjectManagementManager.Manager.CurrentAccount.ID);
					if (accounts.Count() > 0) {
						accountNode = CreateAdObjectTreeNode(SEMObjectManagementManager.Manager.CurrentAccount, dicObjTypeImages[SEMObjectManagementManager.Manager.CurrentAccount.ObjectDetailType]);
						// A locked account, or one whose type is the leaf level, gets no
						// placeholder and so cannot be expanded.
						if (_leafLevel != SEMObjectType.Account && ((SEMObjectManagementManager.Manager.CurrentAccount.LocalState & SEMObjectStates.Locked) != SEMObjectStates.Locked)) {
							accountNode.Nodes.Add(CreateDelayLoadTreeNode());
							accountNode.Expand();
						}
						if (prentNode != null) {
							prentNode.Nodes.Add(accountNode);
						} else {
							AddAccountTreeViewNode(accountNode);
						}
					}
				}
			}
			// With a parent, the account was nested under it and the parent becomes the top-level
			// node; without a parent and with no match, the "no account" node is shown instead.
			if (prentNode != null) {
				AddAccountTreeViewNode(prentNode);
			} else if (accountNode == null) {
				AddAccountTreeViewNode(emptyAccountNode);
			}
			// Selects the first top-level node, which is the account, the parent, or the "no
			// account" placeholder.
			if (AccountsTreeView.Nodes.Count > 0) {
				if (this.InvokeRequired) {
					if (setCurrentNodeDelegate == null) {
						setCurrentNodeDelegate = () => { AccountsTreeView.SelectedNode = AccountsTreeView.Nodes[0]; };
					}
					this.Invoke(setCurrentNodeDelegate);
				} else {
					AccountsTreeView.SelectedNode = AccountsTreeView.Nodes[0];
				}
			}
		}

		/// <summary>
		/// Pumps messages until the load finishes. RunWorkerCompleted is dispatched through the UI
		/// message loop and is what clears loadWorkder, so without DoEvents this loop could not end
		/// when run on the UI thread.
		/// </summary>
		private void WaitLoadWork() {
			while (loadWorkder != null && loadWorkder.IsBusy) {
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Depends on the enum ordering Account ≤ Campaign ≤ AdGroup, so only those three types
		/// (and anything declared between them) pass.
		/// </summary>
		private bool IsEffectiveSEMObject(SEMObjectBase adObject) {
			return adObject != null
				&& adObject.ObjectType >= SEMObjectType.Account
				&& adObject.ObjectType <= SEMObjectType.AdGroup;
		}

		protected virtual TreeNodeCollection GetAccountsNodes() {
			return AccountsTreeView.Nodes;
		}

		/// <summary>
		/// Returns ancestors from the account down to the object itself; for example, an ad group
		/// gives [account, campaign, ad group]. Any other type returns null, so callers must check
		/// with IsEffectiveSEMObject first.
		/// </summary>
		private List<SEMObjectBase> BuildSearchPath(SEMObjectBase adObject) {
			List<SEMObjectBase> searchPath = null;

			switch (adObject.ObjectType) {
				case SEMObjectType.Account:
					searchPath = new List<SEMObjectBase>(1);
					searchPath.Add(adObject);
					break;
				case SEMObjectType.Campaign:
					searchPath = new List<SEMObjectBase>(2);
					searchPath.Add(adObject.Parent);
					searchPath.Add(adObject);
					break;
				case SEMObjectType.AdGroup:
					searchPath = new List<SEMObjectBase>(3);
					searchPath.Add(adObject.Parent.Parent);
					searchPath.Add(adObject.Parent);
					searchPath.Add(adObject);
					break;
			}
			return searchPath;
		}

		/// <summary>
		/// Matches on both detail type and ID and returns the first hit, or null if none is found;
		/// it searches one level only.
		/// </summary>
		private TreeNode FindAdObjectNode(SEMObjectBase adObject, TreeNodeCollection nodes) {
			TreeNode tmpNode = null;
			foreach (TreeNode node in nodes) {
				var sem = node.Tag as SEMObjectBase;
				if (sem != null && sem.ObjectDetailType == adObject.ObjectDetailType && sem.ID == adObject.ID) {
					tmpNode = node;
					break;
				}
			}
			return tmpNode;
		}

		/// <summary>
		/// Walks the path one level at a time and stops at the object itself, on a miss, or after
		/// one step for an account. Without deepFind it returns null instead of loading an unloaded
		/// branch, so partial reloads only touch nodes that already exist. With deepFind it loads
		/// each level through ExpendNode.
		/// </summary>
		public TreeNode FindAdObjectTreeNode(SEMObjectBase adObject, bool deepFind) {
			TreeNode node = null;

			var searchRoot = GetAccountsNodes();
			var searchNodes = this.BuildSearchPath(adObject);
			foreach (SEMObjectBase sear in searchNodes) {
				node = FindAdObjectNode(sear, searchRoot);
				if (node == null || searchNodes.Count == 1 || (sear.ID == adObject.ID && sear.ObjectDetailType == adObject.ObjectDetailType)) {
					break;
				}
				if (!deepFind && !IsTreeNodeLoaded(node)) {
					node = null;
					break;
				}
				ExpendNode(node);
				searchRoot = node.Nodes;
			}

			return node;
		}

		private void UpdateAdObjectTreeNodeToolTipText(TreeNode node) {
			var semObj = node.Tag as SEMObjectBase;
			if (semObj != null) {
				string styledText = semObj.Name;
				node.ToolTipText = styledText;
			}
		}

		/// <summary>
		/// Font priority: New is italic, then Deleted is struck-out gray, then Changed or a changed
		/// child is bold, otherwise regular. The status icon beats the type icon, a node with no
		/// object gets -1, and the index is only written when it changes.
		/// </summary>
		private void UpdateAdObjectTreeNodeStateImage(TreeNode node) {
			int index;
			var semObj = node.Tag as SEMObjectBase;
			var _objTree = this.AccountsTreeView;
			if (semObj != null && _objTree != null) {
				if (semObj.LocalStatus == SEMObjectStatus.New) {
					var font = new Font(_objTree.Font, FontStyle.Italic);
					node.NodeFont = font;
					node.ForeColor = _objTree.ForeColor;
				} else if (semObj.LocalStatus == SEMObjectStatus.Deleted) {
					var font = new Font(_objTree.Font, FontStyle.Strikeout);
					node.ForeColor = Color.Gray;
					node.NodeFont = font;
				} else if (semObj.LocalStatus == SEMObjectStatus.Changed
					|| semObj.HasChangedChild) {
					var font = new Font(_objTree.Font, FontStyle.Bold);
					node.NodeFont = font;
					node.ForeColor = _objTree.ForeColor;
				} else {
					var font = new Font(_objTree.Font, FontStyle.Regular);
					node.ForeColor = _objTree.ForeColor;
					node.NodeFont = font;
				}
				SEMObjectImageStatus? objStatus = GetImageStatus(semObj);
				if (objStatus != null) {
					index = dicObjStatusImages[objStatus.Value];
				} else {
					index = dicObjTypeImages[semObj.ObjectDetailType];
				}
			} else {
				index = -1;
			}
			if (node.ImageIndex != index) {
				node.ImageIndex = node.SelectedImageIndex = index;
			}
		}
		/// <summary>
		/// The order sets which state wins: Locked, then download failure, then upload failure,
		/// then error, then warning. Beidou types match no error or warning case, so they return null
		/// and the caller falls back to the type icon.
		/// </summary>
		private SEMObjectImageStatus? GetImageStatus(SEMObjectBase semObj) {
			SEMObjectImageStatus? objState = null;
			if ((semObj.LocalState & SEMObjectStates.Locked) == SEMObjectStates.Locked) {
				return SEMObjectImageStatus.Locked;
			}
			if ((semObj.LocalState & SEMObjectStates.DownloadError) == SEMObjectStates.DownloadError
				|| (semObj.LocalState & SEMObjectStates.DescendentDownloadError) == SEMObjectStates.DescendentDownloadError) {
				return SEMObjectImageStatus.DownloadError;
			}
			if ((semObj.LocalState & SEMObjectStates.UploadError) == SEMObjectStates.UploadError
				|| (semObj.LocalState & SEMObjectStates.DescendentUploadError) == SEMObjectStates.DescendentUploadError) {
				return SEMObjectImageStatus.UploadError;
			}
			// Own errors and descendant errors map to the same per-type error icon.
			if ((semObj.LocalState & SEMObjectStates.DescendentError) == SEMObjectStates.DescendentError
				|| (semObj.LocalState & SEMObjectStates.Error) == SEMObjectStates.Error) {
				switch (semObj.ObjectDetailType) {
					case SEMObjectDetailType.PhoenixAccount:
						objState = SEMObjectImageStatus.AccountError;
						break;
					case SEMObjectDetailType.PhoenixAdGroup:
						objState = SEMObjectImageStatus.AdGroupError;
						break;
					case SEMObjectDetailType.PhoenixCampaign:
						objState = SEMObjectImageStatus.CampaignError;
						break;
				}
			} else if ((semObj.LocalState & SEMObjectStates.ValidationError) == SEMObjectStates.ValidationError
				|| (semObj.LocalState & SEMObjectStates.ValidationWarning) == SEMObjectStates.ValidationWarning) {
				switch (semObj.ObjectDetailType) {
					case SEMObjectDetailType.PhoenixAccount:
						objState = SEMObjectImageStatus.AccountWarning;
						break;
					case SEMObjectDetailType.PhoenixCampaign:
						objState = SEMObjectImageStatus.CampaignWarning;
						break;
					case SEMObjectDetailType.PhoenixAdGroup:
						objState = SEMObjectImageStatus.AdGroupWarning;
						break;
				}
			}
			return objState;
		}

		/// <summary>
		/// Waits for any running load first, so the node lookup does not race a rebuild. The node's
		/// children are always discarded; unless the object is at the leaf level, a placeholder is
		/// added and ExpendNode reloads the children at once, without expanding the node on screen.
		/// </summary>
		protected virtual void ReloadTreeNodeOnDemand(SEMObjectBase semObj) {
			this.WaitLoadWork();
			if (this.IsEffectiveSEMObject(semObj)) {
				var treeNode = this.FindAdObjectTreeNode(semObj, false);
				if (treeNode != null) {
					string tmpName = semObj.Name;
					//更新节点显示文本
					if (treeNode.Text != tmpName) {
						treeNode.Text = tmpName;
						UpdateAdObjectTreeNodeToolTipText(treeNode);
					}
					//更新节点图标
					UpdateAdObjectTreeNodeStateImage(treeNode);
					treeNode.Nodes.Clear();
					//不是叶子节点则展开
					if (semObj.ObjectType != _leafLevel) {
						treeNode.Nodes.Add(CreateDelayLoadTreeNode());
						ExpendNode(treeNode);
					}
				}
			}
		}

		private bool IsTreeNodeLoaded(TreeNode node) {
			// Exactly one child with a null Tag means "not loaded"; a node with no children counts
			// as loaded.
			if (node.Nodes.Count == 1 && node.Nodes[0].Tag == null) {
				return false;
			}
			return true;
		}

		private void LoadChildren(TreeNode parentNode) {
			var semObj = parentNode.Tag as SEMObjectBase;
			// Children are sorted by Name. Each one passes AllowableAppendedObject, and it gets a
			// placeholder unless it is at the leaf level or locked. The parent's Tag must be an
			// SEM object.
			var childList = semObj.Children.OrderBy(chd => chd.Name);
			if (childList.Count() > 0) {
				foreach (SEMObjectBase child in childList) {
					if (AllowableAppendedObject(child)) {
						TreeNode childNode = CreateAdObjectTreeNode(child, dicObjTypeImages[child.ObjectDetailType]);
						if (child.ObjectType != _leafLevel && ((child.LocalState & SEMObjectStates.Locked) != SEMObjectStates.Locked)) {
							childNode.Nodes.Add(CreateDelayLoadTreeNode());
						}
						parentNode.Nodes.Add(childNode);
					}
				}
			}
		}

		protected virtual void ExpendNode(TreeNode expandNode) {
			// The placeholder is removed even when the parent is filtered out, so such a node ends
			// up empty and counts as loaded from then on.
			if (!IsTreeNodeLoaded(expandNode)) {
				expandNode.Nodes.Clear();
				if (AllowableAppendedObject(expandNode.Tag as SEMObjectBase)) {
					LoadChildren(expandNode);
				}
			}
		}

		protected bool AllowableAppendedObject(SEMObjectBase semObj) {
			bool isOK = false;
			// Rules: not null; deleted objects only when LoadDeletedObject is set; type no deeper
			// than AdGroup; and finally the CheckAppendNode filter.
			if (semObj != null
				&& (this.LoadDeletedObject || ((semObj.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted))
				&& semObj.ObjectType <= SEMObjectType.AdGroup) {
				isOK = this.CheckValidNode(semObj);
			}
			return isOK;
		}

		protected bool CheckValidNode(SEMObjectBase obj) {
			return this.CheckAppendNode == null || this.CheckAppendNode(obj);
		}

		/// <summary>
		/// Runs on the worker thread for normal loads. On reload, each user's children are
		/// re-fetched and the current user and account are restored from config before any UI work.
		/// Users are ordered by SearchEngineID, which sets the order they are matched in.
		/// </summary>
		public virtual void LoadAdObjects(SEMObjectType leafLevel, SearchEngineType? searchType, bool isReload) {
			_leafLevel = leafLevel;
			searchEngine = searchType;
			var users = SEMObjectManagementManager.Manager.GetAllUsers().OrderBy(obj => obj.SearchEngineID).ToList();
			foreach (SEMObjectBase userObj in users) {
				if (isReload) {
					userObj.Children.Reload();
				}
			}
			if (isReload) {
				InitCurrentConfig(users);
			}
			//委托到主线程中执行
			if (this.InvokeRequired) {
				this.Invoke(new Action<bool, IEnumerable<SEMObjectBase>>(LoadUsers), new object[] { isReload, users });
			} else {
				LoadUsers(isReload, users);
			}
		}

		/// <summary>
		/// Runs on the UI thread. A reload goes through the ReloadTreeManager singleton; otherwise
		/// the tree is built directly.
		/// </summary>
		private void LoadUsers(bool isReload, IEnumerable<SEMObjectBase> users) {
			this.AccountsTreeView.Nodes.Clear();
			if (isReload) {
				reloadChanger.OnReloadTreeNodes(users, true);
			} else {
				LoadAdObjects(null, users);
			}
		}

		/// <summary>
		/// Mapping 0 is read only for Bes users and mapping 1 only for Semo users; the first user
		/// that matches wins. If no child has the mapped account ID, CurrentAccount becomes null.
		/// </summary>
		private void InitCurrentConfig(IEnumerable<SEMObjectBase> users) {
			var configService = ConfigService.GetConfigService<IFileConfig>();
			var ConfigSections = configService.GetUserConfig<CurrentAccountSection>();

			foreach (var user in users) {
				if (user.SearchEngineID == SearchEngineType.Bes && user.ID == ConfigSections.AllMappings[0].UserID && ConfigSections.AllMappings[0].UserID != null) {
					SEMObjectManagementManager.Manager.CurrentUser = user as SEMUserBase;
					SEMObjectManagementManager.Manager.CurrentAccount = user.Children.FirstOrDefault(account => account.ID == ConfigSections.AllMappings[0].AccountID && ConfigSections.AllMappings[0].AccountID != null) as SEMAccountBase;
					break;
				} else if (user.SearchEngineID == SearchEngineType.Semo && user.ID == ConfigSections.AllMappings[1].UserID && ConfigSections.AllMappings[1].UserID != null) {
					SEMObjectManagementManager.Manager.CurrentUser = user as SEMUserBase;
					SEMObjectManagementManager.Manager.CurrentAccount = user.Children.FirstOrDefault(account => account.ID == ConfigSections.AllMappings[1].AccountID && ConfigSections.AllMappings[1].AccountID != null) as SEMAccountBase;
					break;
				}
			}
		}
		#endregion LoadAdObjects

		protected override void OnHandleDestroyed(EventArgs e) {
			// Matches the design-time check in the constructor; the reload subscription is removed
			// so the singleton stops calling into this control.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
				DisposeEvents();
			}
			base.OnHandleDestroyed(e);
		}

		private void DisposeEvents() {
			if (this.reloadChanger != null) {
				this.reloadChanger.ReloadTreeChanged -= reloadChanger_ReloadTreeChanged;
			}
		}

		/// <summary>
		/// Lazy load on expand, shown with a wait cursor; errors go to ExceptionHandler instead of
		/// escaping the WinForms event.
		/// </summary>
		private void AccountsTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
			TreeNode node = e.Node;
			if (node != null) {
				try {
					using (new WaitCursor(this)) {
						ExpendNode(node);
					}
				} catch (Exception ex) {
					ExceptionHandler.HandleError(ex);
				}
			}
		}

		private IContainer components = null;
		public ThreeStateTreeView AccountsTreeView;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only BeforeExpand is wired here; the image list, the check callback and the reload
		/// subscription are set in InitializeControl.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			this.AccountsTreeView = new ThreeStateTreeView();
			this.SuspendLayout();
			this.AccountsTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.AccountsTreeView.Dock = DockStyle.Fill;
			this.AccountsTreeView.Location = new Point(0, 0);
			this.AccountsTreeView.Name = "AccountsTreeView";
			this.AccountsTreeView.Size = new Size(237, 371);
			this.AccountsTreeView.TabIndex = 0;
			this.AccountsTreeView.BeforeExpand += new TreeViewCancelEventHandler(this.AccountsTreeView_BeforeExpand);
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.AccountsTreeView);
			this.Name = "AdObjectThreeStateTree";
			this.Size = new Size(237, 371);
			this.ResumeLayout(false);
		}
	}
}
