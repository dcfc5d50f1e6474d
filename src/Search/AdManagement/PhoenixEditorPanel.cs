/*
 * Decides, for the Phoenix ad-management editor, whether each menu or ribbon command is enabled.
 * The decision rests on the signed-in user and account, the type of page shown in the editor pane,
 * the grid's selection and the current view mode. UpdateCommand is the entry point: it first
 * passes a fixed set of commands through untouched, then requires a user, an account and a current
 * page. It then walks a long chain of command-id comparisons, most of which pair a page-type check
 * with a capability query on the page's grid view; a command that matches no branch keeps the
 * default of enabled. After each evaluated command the ribbon bar rechecks its own menu buttons,
 * and helpers lazily build the always-enabled set, test whether quick data analysis has a
 * selection, and refuse to paste folders or monitors copied from another account.
 */
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.EditorPanel;
using GarveRel.Search.AdManagement.RibbonPhoenix;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
namespace GarveRel.Search.AdManagement
{
	public partial class PhoenixEditorPanel : MainEditorPanel
	{
		private GarveRel.Search.Presentation.Controls.EditorSplitContainer splitMainLayout;
		/// <summary>
		/// The ribbon whose menu buttons are rechecked through CheckRibbonMenuEnabled at the end of
		/// each UpdateCommand that gets past the always-enabled check.
		/// </summary>
		private GarveRel.Search.AdManagement.RibbonPhoenix.PhoenixEditorRibbonBar ribbonBar;
		/// <summary>
		/// Stays null until IsAlwaysEnabledCommandId is first called, which fills it through
		/// InitAlwaysEnabledCommandIds.
		/// </summary>
		private HashSet<System.ComponentModel.Design.CommandID> _alwaysEnabledCommandIds;
		private GarveRel.SEMObjects.SEMObjectType[] _materialSEMObjectTypes;
		private GarveRel.SEMObjects.SEMObjectType[] _monitorSEMObjectTypes;
		private QuickEditorTaskPanel taskPane;
		private PhoenixConfirmChangeControl confirmControl;
		private PhoenixMiddlePanel phoenixMiddlePanel;
		private BackgroundWorker backWorker;
		public EventHandler KTKeywordLib;
		private EditorViewReportButton _editorViewReportButton;
		private bool hasPluginDialogShowing;
		private ToolTip _viewReportToolTip;
		private IContainer components = null;
		/// <summary>
		/// Always returns true; the actual decision is written into command.Enabled. Commands in
		/// the always-enabled set return at once, leaving command.Enabled as it was and skipping
		/// the ribbon refresh at the end. With no current user, account or editor page, every other
		/// command is disabled. Otherwise the starting value is enabled, and the chain below only
		/// changes it for the command ids it recognizes.
		/// </summary>
		public override bool UpdateCommand(System.ComponentModel.Design.MenuCommand command)
		{
			if (this.IsAlwaysEnabledCommandId(command.CommandID))
			{
				return true;
			}
			// All three must be present, because the branches below read CurrentPage and
			// CurrentAccount without further null checks.
			if (SEMObjectManagementManager.Manager.CurrentUser != null && SEMObjectManagementManager.Manager.CurrentAccount != null && this.editorPane.CurrentPage != null)
			{
				// Starts enabled, so any command id that falls through the whole chain without
				// matching stays enabled.
				bool enabled = true;
				SEMObjectGenericGridViewBase phoenixAccountRightGridView = this.editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
				// A page whose grid is not a SEMObjectGenericGridViewBase disables every command
				// that reaches this point, including ids the chain would otherwise leave enabled.
				if (phoenixAccountRightGridView == null)
				{
					enabled = false;
				}
				else
				{
					// Starts disabled and is turned on only when the selection qualifies. Pages
					// other than OrderItem, Ad or Monitor can never enable activation.
					if (command.CommandID == SEMObjectDesignUtils.ACTIVE_SEMOBJECT_COMMAND)
					{
						enabled = false;
						if (phoenixAccountRightGridView.SelectedObject != null && phoenixAccountRightGridView.SelectedObject.SEMObjects != null)
						{
							List<SEMObjectBase> selectedObjects = phoenixAccountRightGridView.SelectedObject.SEMObjects;
							// At least one selected keyword (on the OrderItem page) or ad (on the
							// Ad page) must be inactive, and none of the selection may be marked
							// deleted on the server. For example, two selected ads, one inactive
							// and neither deleted, enable the command; if either is marked
							// deleted, it is disabled.
							bool hasInactive = (this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.OrderItem && selectedObjects.Cast<PhoenixOrderItem>().Any((PhoenixOrderItem obj) => !obj.IsActive)) || (this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.Ad && selectedObjects.Cast<PhoenixAd>().Any((PhoenixAd obj) => !obj.IsActive));
							enabled = hasInactive && !selectedObjects.Exists((SEMObjectBase obj) => obj.ServerStatus == SEMObjectServerStatus.Deleted);
						}
						// On the monitor page the selection-based result above is replaced. The
						// decision uses the keywords linked to the selected monitor entries
						// instead, under the same inactive-and-not-deleted rule, and this runs
						// whether or not the first check ran.
						if (this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.Monitor)
						{
							SelectedObject linkedMonitorObjects = PhoenixObjectUtils.GetLinkedMonitorObjects(phoenixAccountRightGridView.SelectedObject);
							enabled = linkedMonitorObjects.SEMObjects != null && linkedMonitorObjects.SEMObjects.Cast<PhoenixOrderItem>().Any((PhoenixOrderItem obj) => !obj.IsActive) && !linkedMonitorObjects.SEMObjects.Exists((SEMObjectBase obj) => obj.ServerStatus == SEMObjectServerStatus.Deleted);
						}
					}
					else
					{
						// Generic delete and revert defer entirely to the grid with no page-type
						// restriction, unlike the type-specific delete and revert commands further
						// down.
						if (command.CommandID == SEMObjectDesignUtils.DELETE_SEMOBJECT_COMMAND)
						{
							enabled = phoenixAccountRightGridView.CanDelete();
						}
						else
						{
							if (command.CommandID == SEMObjectDesignUtils.REVERT_SEMOBJECT_COMMAND)
							{
								enabled = phoenixAccountRightGridView.CanRevert();
							}
							else
							{
								// Paste needs usable clipboard content, and copied folders or
								// monitors must also belong to the account that is open now (see
								// IsPasteInsideAccount).
								if (command.CommandID == System.ComponentModel.Design.StandardCommands.Paste)
								{
									enabled = (ClipboardEngine.IsClipboardEffective() && this.IsPasteInsideAccount());
								}
								else
								{
									if (command.CommandID == System.ComponentModel.Design.StandardCommands.Copy)
									{
										enabled = phoenixAccountRightGridView.CanCopy();
									}
									else
									{
										if (command.CommandID == System.ComponentModel.Design.StandardCommands.Cut)
										{
											enabled = phoenixAccountRightGridView.CanCut();
										}
										else
										{
											// Replace-text and append-text share one rule, and
											// that rule depends on the view mode.
											if (command.CommandID == SEMObjectDesignUtils.ADVANCED_REPLACE_TEXT_COMMAND)
											{
												if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.CampaignView)
												{
													SEMObjectGenericNoControlEditorBase genericEditor = this.editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
													if (genericEditor != null)
													{
														// In campaign view, bulk text replace is offered
														// only on the linked monitor page. In account view,
														// in the else branch below, any page whose editor allows advanced
														// editing qualifies.
														enabled = (genericEditor.CanAdvancedEditor() && this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.Monitor);
													}
													else
													{
														enabled = false;
													}
												}
												else
												{
													// Outside campaign view the mode must be exactly
													// AccountView, so any other view mode disables the
													// command even on a page whose editor allows
													// advanced editing.
													SEMObjectGenericNoControlEditorBase genericEditor = this.editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
													if (genericEditor != null)
													{
														enabled = (genericEditor.CanAdvancedEditor() && QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.AccountView);
													}
													else
													{
														enabled = false;
													}
												}
											}
											else
											{
												// Follows the same rule as text replacement: in
												// campaign view only the monitor page qualifies, and
												// in any other view account view is required.
												if (command.CommandID == SEMObjectDesignUtils.ADVANCED_APPEND_TEXT_COMMAND)
												{
													if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.CampaignView)
													{
														SEMObjectGenericNoControlEditorBase genericEditor = this.editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
														if (genericEditor != null)
														{
															enabled = (genericEditor.CanAdvancedEditor() && this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.Monitor);
														}
														else
														{
															enabled = false;
														}
													}
													else
													{
														SEMObjectGenericNoControlEditorBase genericEditor = this.editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
														if (genericEditor != null)
														{
															enabled = (genericEditor.CanAdvancedEditor() && QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.AccountView);
														}
														else
														{
															enabled = false;
														}
													}
												}
												else
												{
													// Advanced bid editing ignores the view mode. It is
													// limited to keyword (OrderItem) and monitor pages
													// whose editor allows advanced editing.
													if (command.CommandID == SEMObjectDesignUtils.ADVANCED_BID_COMMAND)
													{
														if (this.editorPane.CurrentPage.PageEditor is SEMObjectGenericNoControlEditorBase)
														{
															enabled = ((this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.OrderItem || this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.Monitor) && (this.editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase).CanAdvancedEditor());
														}
														else
														{
															enabled = false;
														}
													}
													else
													{
														// Advanced URL editing allows different page types
														// per view: WapLink or Monitor pages in campaign
														// view, and OrderItem, Ad, Monitor or SublinkAd
														// pages in any other view. Unlike text editing, that
														// second side does not require AccountView.
														if (command.CommandID == SEMObjectDesignUtils.ADVANCED_URL_COMMAND)
														{
															if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.CampaignView)
															{
																SEMObjectGenericNoControlEditorBase genericEditor = this.editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
																if (genericEditor != null)
																{
																	enabled = ((this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.WapLink || this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.Monitor) && genericEditor.CanAdvancedEditor());
																}
																else
																{
																	enabled = false;
																}
															}
															else
															{
																SEMObjectGenericNoControlEditorBase genericEditor = this.editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
																if (genericEditor != null)
																{
																	enabled = ((this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.OrderItem || this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.Ad || this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.Monitor || this.editorPane.CurrentPage.PageType == GarveRel.SEMObjects.SEMObjectType.SublinkAd) && genericEditor.CanAdvancedEditor());
																}
																else
																{
																	enabled = false;
																}
															}
														}
														else
														{
															// Each type-specific delete or revert command below
															// is enabled only on the page of its own object
															// type, where it defers to the grid's CanDelete or
															// CanRevert; on any other page it is disabled. For
															// example, DELETE_AD_COMMAND on the Campaign page is
															// off whatever the grid reports.
															if (command.CommandID == SEMObjectDesignUtils.DELETE_CAMPAIGN_COMMAND)
															{
																if (GarveRel.SEMObjects.SEMObjectType.Campaign == this.editorPane.CurrentPage.PageType)
																{
																	enabled = phoenixAccountRightGridView.CanDelete();
																}
																else
																{
																	enabled = false;
																}
															}
															else
															{
																if (command.CommandID == SEMObjectDesignUtils.DELETE_ADGROUP_COMMAND)
																{
																	if (GarveRel.SEMObjects.SEMObjectType.AdGroup == this.editorPane.CurrentPage.PageType)
																	{
																		enabled = phoenixAccountRightGridView.CanDelete();
																	}
																	else
																	{
																		enabled = false;
																	}
																}
																else
																{
																	// Keyword commands map to the OrderItem page type.
																	if (command.CommandID == SEMObjectDesignUtils.DELETE_KEYWORD_COMMAND)
																	{
																		if (GarveRel.SEMObjects.SEMObjectType.OrderItem == this.editorPane.CurrentPage.PageType)
																		{
																			enabled = phoenixAccountRightGridView.CanDelete();
																		}
																		else
																		{
																			enabled = false;
																		}
																	}
																	else
																	{
																		if (command.CommandID == SEMObjectDesignUtils.DELETE_AD_COMMAND)
																		{
																			if (GarveRel.SEMObjects.SEMObjectType.Ad == this.editorPane.CurrentPage.PageType)
																			{
																				enabled = phoenixAccountRightGridView.CanDelete();
																			}
																			else
																			{
																				enabled = false;
																			}
																		}
																		else
																		{
																			if (command.CommandID == SEMObjectDesignUtils.DELETE_SUBLINK_AD_COMMAND)
																			{
																				if (GarveRel.SEMObjects.SEMObjectType.SublinkAd == this.editorPane.CurrentPage.PageType)
																				{
																					enabled = phoenixAccountRightGridView.CanDelete();
																				}
																				else
																				{
																					enabled = false;
																				}
																			}
																			else
																			{
																				if (command.CommandID == SEMObjectDesignUtils.REVERT_ACCOUNT_COMMAND)
																				{
																					if (GarveRel.SEMObjects.SEMObjectType.Account == this.editorPane.CurrentPage.PageType)
																					{
																						enabled = phoenixAccountRightGridView.CanRevert();
																					}
																					else
																					{
																						enabled = false;
																					}
																				}
																				else
																				{
																					if (command.CommandID == SEMObjectDesignUtils.REVERT_CAMPAIGN_COMMAND)
																					{
																						if (GarveRel.SEMObjects.SEMObjectType.Campaign == this.editorPane.CurrentPage.PageType)
																						{
																							enabled = phoenixAccountRightGridView.CanRevert();
																						}
																						else
																						{
																							enabled = false;
																						}
																					}
																					else
																					{
																						if (command.CommandID == SEMObjectDesignUtils.REVERT_ADGROUP_COMMAND)
																						{
																							if (GarveRel.SEMObjects.SEMObjectType.AdGroup == this.editorPane.CurrentPage.PageType)
																							{
																								enabled = phoenixAccountRightGridView.CanRevert();
																							}
																							else
																							{
																								enabled = false;
																							}
																						}
																						else
																						{
																							if (command.CommandID == SEMObjectDesignUtils.REVERT_KEYWORD_COMMAND)
																							{
																								if (GarveRel.SEMObjects.SEMObjectType.OrderItem == this.editorPane.CurrentPage.PageType)
																								{
																									enabled = phoenixAccountRightGridView.CanRevert();
																								}
																								else
																								{
																									enabled = false;
																								}
																							}
																							else
																							{
																								if (command.CommandID == SEMObjectDesignUtils.REVERT_AD_COMMAND)
																								{
																									if (GarveRel.SEMObjects.SEMObjectType.Ad == this.editorPane.CurrentPage.PageType)
																									{
																										enabled = phoenixAccountRightGridView.CanRevert();
																									}
																									else
																									{
																										enabled = false;
																									}
																								}
																								else
																								{
																									if (command.CommandID == SEMObjectDesignUtils.REVERT_SUBLINK_AD_COMMAND)
																									{
																										if (GarveRel.SEMObjects.SEMObjectType.SublinkAd == this.editorPane.CurrentPage.PageType)
																										{
																											enabled = phoenixAccountRightGridView.CanRevert();
																										}
																										else
																										{
																											enabled = false;
																										}
																									}
																									else
																									{
																										// Duplicate keyword search is enabled on every page
																										// that has a generic grid, with no check on page
																										// type or selection.
																										if (command.CommandID == SEMObjectDesignUtils.FIND_DUPLICATE_KEYWORD_COMMAND)
																										{
																											enabled = true;
																										}
																										else
																										{
																											if (command.CommandID == SEMObjectDesignUtils.BATCH_ESTIMATE_COMMAND)
																											{
																												// Estimates, and keyword research just below, are
																												// limited to keyword and keyword monitor pages.
																												if (GarveRel.SEMObjects.SEMObjectType.OrderItem == this.editorPane.CurrentPage.PageType || GarveRel.SEMObjects.SEMObjectType.Monitor == this.editorPane.CurrentPage.PageType)
																												{
																													// Estimates and keyword research both defer to the
																													// grid's CanValidate once the page type passes.
																													enabled = phoenixAccountRightGridView.CanValidate();
																												}
																												else
																												{
																													enabled = false;
																												}
																											}
																											else
																											{
																												if (command.CommandID == SEMObjectDesignUtils.BATCH_KR_COMMAND)
																												{
																													if (GarveRel.SEMObjects.SEMObjectType.OrderItem == this.editorPane.CurrentPage.PageType || GarveRel.SEMObjects.SEMObjectType.Monitor == this.editorPane.CurrentPage.PageType)
																													{
																														enabled = phoenixAccountRightGridView.CanValidate();
																													}
																													else
																													{
																														enabled = false;
																													}
																												}
																												else
																												{
																													// Performance export follows the global
																													// PerformanceBase.ShowPerformance flag and ignores
																													// the page and selection.
																													if (command.CommandID == SEMObjectDesignUtils.ACCOUNT_EXPORTPERFORMANCE_COMMAND)
																													{
																														enabled = PerformanceBase.ShowPerformance;
																													}
																													else
																													{
																														if (command.CommandID == SEMObjectDesignUtils.DELETE_FOLDER_COMMAND)
																														{
																															if (GarveRel.SEMObjects.SEMObjectType.Folder == this.editorPane.CurrentPage.PageType)
																															{
																																enabled = phoenixAccountRightGridView.CanDelete();
																															}
																															else
																															{
																																enabled = false;
																															}
																														}
																														else
																														{
																															// Adding to the monitor is offered only from the
																															// keyword (OrderItem) page and only when the grid
																															// allows it.
																															if (command.CommandID == SEMObjectDesignUtils.ADD_MONITOR_COMMAND)
																															{
																																if (GarveRel.SEMObjects.SEMObjectType.OrderItem == this.editorPane.CurrentPage.PageType)
																																{
																																	enabled = phoenixAccountRightGridView.CanAddToMonitor();
																																}
																																else
																																{
																																	enabled = false;
																																}
																															}
																															else
																															{
																																if (command.CommandID == SEMObjectDesignUtils.REVERT_MONITOR_COMMAND)
																																{
																																	if (GarveRel.SEMObjects.SEMObjectType.Monitor == this.editorPane.CurrentPage.PageType)
																																	{
																																		enabled = phoenixAccountRightGridView.CanRevert();
																																	}
																																	else
																																	{
																																		enabled = false;
																																	}
																																}
																																else
																																{
																																	// Uses the same linked-keyword rule as the
																																	// monitor-page case of ACTIVE_SEMOBJECT_COMMAND: at
																																	// least one linked keyword must be inactive and none
																																	// deleted. When there are no linked keywords
																																	// (SEMObjects is null), the command is disabled.
																																	if (command.CommandID == SEMObjectDesignUtils.ACTIVATE_MONITOR_COMMAND)
																																	{
																																		if (GarveRel.SEMObjects.SEMObjectType.Monitor == this.editorPane.CurrentPage.PageType)
																																		{
																																			SelectedObject linkedMonitorObjects = PhoenixObjectUtils.GetLinkedMonitorObjects(phoenixAccountRightGridView.SelectedObject);
																																			enabled = linkedMonitorObjects.SEMObjects != null && linkedMonitorObjects.SEMObjects.Cast<PhoenixOrderItem>().Any((PhoenixOrderItem obj) => !obj.IsActive) && !linkedMonitorObjects.SEMObjects.Exists((SEMObjectBase obj) => obj.ServerStatus == SEMObjectServerStatus.Deleted);
																																		}
																																		else
																																		{
																																			enabled = false;
																																		}
																																	}
																																	else
																																	{
																																		if (command.CommandID == SEMObjectDesignUtils.DELETE_MONITOR_COMMAND)
																																		{
																																			if (GarveRel.SEMObjects.SEMObjectType.Monitor == this.editorPane.CurrentPage.PageType)
																																			{
																																				enabled = phoenixAccountRightGridView.CanDelete();
																																			}
																																			else
																																			{
																																				enabled = false;
																																			}
																																		}
																																		else
																																		{
																																			// Monitor export needs at least one folder in the
																																			// current account; with zero folders it is disabled
																																			// on every page.
																																			if (command.CommandID == SEMObjectDesignUtils.ACCOUNT_EXPORTMONITOR_COMMAND)
																																			{
																																				enabled = (SEMObjectManagementManager.Manager.CurrentAccount.FoldersCount > 0);
																																			}
																																			else
																																			{
																																				// Quick data analysis needs the matching page type
																																				// and a non-empty selection, as checked by
																																				// IsQuickDataAnalysisAvailable.
																																				if (command.CommandID == SEMObjectDesignUtils.KEYWORD_QUICK_DATA_ANALYSIS)
																																				{
																																					enabled = this.IsQuickDataAnalysisAvailable(GarveRel.SEMObjects.SEMObjectType.OrderItem);
																																				}
																																				else
																																				{
																																					if (command.CommandID == SEMObjectDesignUtils.MONITOR_QUICK_DATA_ANALYSIS)
																																					{
																																						enabled = this.IsQuickDataAnalysisAvailable(GarveRel.SEMObjects.SEMObjectType.Monitor);
																																					}
																																					else
																																					{
																																						// On a folder page the search term report needs
																																						// linked monitor objects behind the selection. On
																																						// every other page it defers to CanValidate.
																																						if (command.CommandID == SEMObjectDesignUtils.FC_SEARCHTERMREPORT_TAB)
																																						{
																																							if (GarveRel.SEMObjects.SEMObjectType.Folder == this.editorPane.CurrentPage.PageType)
																																							{
																																								enabled = PhoenixObjectUtils.HasLinkedMonitorObjects(phoenixAccountRightGridView.SelectedObject);
																																							}
																																							else
																																							{
																																								enabled = phoenixAccountRightGridView.CanValidate();
																																							}
																																						}
																																					}
																																				}
																																			}
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// Reached only by commands that passed the user, account and page check;
				// always-enabled commands returned earlier.
				command.Enabled = enabled;
			}
			else
			{
				// Missing user, account or page disables every command that is not in the
				// always-enabled set.
				command.Enabled = false;
			}
			// Runs after each evaluated command so the ribbon's button states follow the latest
			// decisions; always-enabled commands never reach this line.
			this.CheckRibbonMenuEnabled();
			return true;
		}
		/// <summary>
		/// Delegates to the ribbon bar, which rechecks all of its menu buttons. It is called once
		/// per UpdateCommand call that gets past the always-enabled check.
		/// </summary>
		private void CheckRibbonMenuEnabled()
		{
			this.ribbonBar.CheckAllMenuButtonEnabled();
		}
		/// <summary>
		/// Builds the set on first use and never changes it afterwards. These five ids stay usable
		/// even when no user, account or page is present, because UpdateCommand returns for them
		/// before checking any of those.
		/// </summary>
		private void InitAlwaysEnabledCommandIds()
		{
			if (this._alwaysEnabledCommandIds == null)
			{
				this._alwaysEnabledCommandIds = new HashSet<System.ComponentModel.Design.CommandID>();
				this._alwaysEnabledCommandIds.Add(SEMObjectDesignUtils.VIEW_NEW_FUNCTION_COMMAND);
				this._alwaysEnabledCommandIds.Add(SEMObjectDesignUtils.SETTING_COMMON_COMMAND);
				this._alwaysEnabledCommandIds.Add(SEMObjectDesignUtils.SETTING_LANGUAGE_COMMAND);
				this._alwaysEnabledCommandIds.Add(SEMObjectDesignUtils.SETTING_LOCAL_REPORT_COMMAND);
				this._alwaysEnabledCommandIds.Add(SEMObjectDesignUtils.KEYWORDS_ASSEMBLE_COMMAND);
			}
		}
		/// <summary>
		/// Lookup relies on CommandID equality, so a separately constructed CommandID with the same
		/// menu group and number also matches.
		/// </summary>
		private bool IsAlwaysEnabledCommandId(System.ComponentModel.Design.CommandID cmdId)
		{
			this.InitAlwaysEnabledCommandIds();
			return this._alwaysEnabledCommandIds.Contains(cmdId);
		}
		/// <summary>
		/// Reads the page type from CurrentPage and the selection from the editor pane's
		/// CurrentGenericTabPage. For example, a Monitor page with three selected rows gives true
		/// when called for Monitor and false when called for OrderItem.
		/// </summary>
		private bool IsQuickDataAnalysisAvailable(SEMObjectType semObjType)
		{
			if (this.editorPane.CurrentPage.PageType == semObjType)
			{
				SEMObjectGenericTabPage currentGenericTabPage = this.editorPane.CurrentGenericTabPage;
				List<SEMObjectBase> selectedObjects = currentGenericTabPage.SelectedObject.SEMObjects;
				// A null or empty selection counts as unavailable.
				return selectedObjects != null && selectedObjects.Count > 0;
			}
			return false;
		}
		/// <summary>
		/// Only folder and monitor clipboard content is checked against the open account. Every
		/// other clipboard type, an empty copy, or no open account returns true.
		/// </summary>
		private bool IsPasteInsideAccount()
		{
			ClipboardObject clipboard = ClipboardObject.SingletonInstance;
			if (clipboard.ObjectType == SEMObjectType.Folder || clipboard.ObjectType == SEMObjectType.Monitor)
			{
				// Only the first copied object's account is compared; the rest of the copy is not
				// checked. Example: a folder copied while account 101 was open and pasted into
				// account 202 compares 101 with 202, and the method returns false.
				SEMObjectBase firstCopiedObject = clipboard.CopiedObjects.SEMObjects.FirstOrDefault();
				if (firstCopiedObject != null && SEMObjectManagementManager.Manager.CurrentAccount != null && firstCopiedObject.AccountId != SEMObjectManagementManager.Manager.CurrentAccount.ID)
				{
					return false;
				}
			}
			return true;
		}
	}
}
