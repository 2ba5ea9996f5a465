/*
 * Main window of a desktop client that keeps envelopes, templates, custom tabs and contacts as
 * files in local folders and sends outbox envelopes to a remote signing API. The constructor shows
 * a splash and starts the updater and spooler. The Load handler then checks folders and settings,
 * builds the navigation tree, starts file system watchers and the sending, post-processing and
 * account-check workers (plus an update check when enabled), and subscribes to command-line
 * broadcasts. Selecting a tree node decides which of six docked manager controls is visible and
 * records it in m_currentWorkspaceControl, and SetMenuState derives menu and toolbar state from
 * that control. Watcher and worker threads reach the UI only through Invoke or BackgroundWorker
 * progress and completion events.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Web.Services.Protocols;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls;
using DocuSign.BraroRia.Properties;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace DocuSign.BraroRia
{
   public class DocuSignPro : Form
   {
      // Nav tree child (outbox) nodes
      TreeNode m_envelopesTreeNode;
      /// <summary>
      /// Default selection after a full tree load and the fallback target whenever the selected
      /// folder disappears; its parent is the Envelopes node, used as the root for envelope
      /// folders.
      /// </summary>
      TreeNode m_draftsTreeNode;
      TreeNode m_outBoxTreeNode;
      TreeNode m_sentItemsTreeNode;

      //invalid items
      TreeNode m_invalidItemsTreeNode;

      // Templates treenode and  associated context menu
      TreeNode m_templatesTreeNode;
      /// <summary>
      /// Child of the templates node for the temporary web-templates folder. It is kept in a field
      /// so showHideWebTemplatesTreeNode can detach and re-attach the same node object as the
      /// storage permission changes.
      /// </summary>
      TreeNode m_templatesServerSideTreeNode;
      // Console treenode.
      TreeNode m_consoleTreeNode;

      TreeNode m_contactsTreeNode;
      TreeNode m_contactsServerSideTreeNode;
      // Deleted items treenode and related context menu
      TreeNode m_deletedItemsTreeNode;
      // Custom tabs treenode
      TreeNode m_formFieldTabsTreeNode;

      /// <summary>
      /// The manager control now shown in the workspace. It is null until the first tree selection,
      /// and SetMenuState reads it directly, so a selection must have set it before any menu
      /// refresh.
      /// </summary>
      IWorkspaceControl m_currentWorkspaceControl;

      // For watching the file system for changes
      List<FileSystemWatcher> m_fileSystemWatchers;
      /// <summary>
      /// Node under the cursor at the last right-click, captured in tvNav_MouseDown;
      /// ContextMenu_Click acts on this node, which may differ from the selected node.
      /// </summary>
      TreeNode m_contextMenuTreeNode;
      /// <summary>
      /// Longest wait, in milliseconds, between passes of the sending loop: 60000 ms is one minute
      /// unless SendAsync sets the event sooner.
      /// </summary>
      private readonly int SENDING_WAIT = 60000;
      /// <summary>
      /// Pause of 5000 ms (five seconds) between ContactCreator.ProcessNext calls in the
      /// post-processing worker.
      /// </summary>
      private readonly int POST_PROCESSING_WAIT = 5000;
      /// <summary>
      /// The six workspace controls that share the right-hand panel; each AfterSelect branch walks
      /// this list and leaves exactly one of them visible.
      /// </summary>
      List<Control> m_managerControls;

      /// <summary>
      /// Command-line arguments held from construction until the first Shown event, after which
      /// they are replaced by an empty array.
      /// </summary>
      string[] m_commandLine;
      /// <summary>
      /// Set by CheckForUpdates; when true, the update completion handler shows AutoUpdateForm and
      /// then clears it.
      /// </summary>
      bool m_autoUpdateTriggeredByUser;
      /// <summary>
      /// Created lazily on the update worker thread and kept for later checks; the completion
      /// handler reads its flags on the UI thread.
      /// </summary>
      private AutoUpdater m_autoUpdater;


      /// <summary>
      /// Delegate shapes used with tvNav.Invoke so tree updates requested from watcher threads run
      /// on the UI thread.
      /// </summary>
      private delegate void ThreadSafeReloadTreeView();
      private delegate void ThreadSafeAddDirectory(string dir);
      private delegate void ThreadSafeRemoveDirectory(System.Windows.Forms.TreeNodeCollection nodes, string dir);

      /// <summary>
      /// Shown by the constructor and closed in DocuSignPro_Load right after the folder check.
      /// </summary>
      private Splash m_splash;
      /// <summary>
      /// Runs before the form is shown: the form is disabled with a wait cursor, and
      /// Application.DoEvents after each splash message lets the splash repaint while the updater
      /// and spooler start on this thread. Enabled and the default cursor are restored in
      /// DocuSignPro_Load. All six manager controls are docked to fill the same area, so visibility
      /// alone decides which one is seen.
      /// </summary>
      [System.Security.Permissions.EnvironmentPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
      public DocuSignPro(string[] commandLine)
      {
         m_splash = new Splash();
         this.Cursor = Cursors.WaitCursor;
         this.Enabled = false;
         InitializeComponent();

         // Closing is wired here rather than in InitializeComponent; DocuSignClosing may cancel
         // the close.
         Closing += new CancelEventHandler(DocuSignClosing);

         m_splash.Owner = this;
         m_splash.Show();
         Application.DoEvents();

         m_splash.Message = Resources.RunningUpdater;
         Application.DoEvents();

         // Launch the auto updater 
         App.RunUpdater();

         m_splash.Message = Resources.StartingSpooler;
         Application.DoEvents();
         App.StartTheSpooler();

         m_splash.Message = Resources.VerifyingFoldersExist;
         Application.DoEvents();

         m_commandLine = commandLine;

         m_managerControls = new List<Control>();
         m_managerControls.Add(templateManager1);
         m_managerControls.Add(envelopeManager1);
         m_managerControls.Add(console1);
         m_managerControls.Add(contactManager1);
         m_managerControls.Add(customTabManager1);
         m_managerControls.Add(deletedItemsManager);

         foreach (Control c in m_managerControls)
         {
            c.Dock = DockStyle.Fill;
         }
         // The docked managers overlap, so the envelope manager is brought to the front and made
         // visible as the starting workspace.
         envelopeManager1.BringToFront();
         envelopeManager1.Visible = true;

         // Publishes this form through a static property of EnvelopeManager.
         EnvelopeManager.MainForm = this;

         // Position the windows controls in the main menu.
         menuStrip1.Location = new Point(-4, -1);
         // The tool strip sits directly under the menu strip: with the menu at y = -1 and 24
         // pixels high, the tool strip top becomes 23.
         toolStrip1.Location = new Point(3, menuStrip1.Top + menuStrip1.Height);
      }

      //  *****************************************************
      //  ***                                               ***
      //  ***             FORM LOAD METHODS                 ***
      //  ***                                               ***
      //  *****************************************************

      #region DocuSignForm Methods

      private void manageSignupMessage()
      {
         // The sign-up link is visible exactly when the API account id or user id is empty;
         // sendingTimer_Tick reads this visibility to decide whether to raise a credentials error.
         if (string.IsNullOrEmpty(Preferences.ApiAccountId) || string.IsNullOrEmpty(Preferences.ApiUserId))
         {
            linkLabelSignUpNow.Visible = true;
         }
         else
         {
            linkLabelSignUpNow.Visible = false;
         }
      }
      /// <summary>
      /// Startup sequence after the constructor. The folder check comes first; if problems remain
      /// and the user does not accept the options dialog, the app exits and nothing else loads.
      /// Then server URLs are reset when needed, a login dialog may appear, the tree is built with
      /// drafts selected, the form is enabled, watchers and workers start, and command-line
      /// broadcasts are subscribed. Any exception goes to the exception policy, which decides
      /// whether to rethrow.
      /// </summary>
      private void DocuSignPro_Load(object sender, EventArgs e)
      {
         try
         {

            //  Make sure everything we expect to exist exists.
            StringCollection problematicFolderNames;
            Preferences.VerifyEverythingCreated(out problematicFolderNames);

            m_splash.Close();

            // A non-empty problematicFolderNames opens the options dialog on its folder page so
            // the paths can be corrected before anything else runs.
            if (problematicFolderNames.Count > 0)
            {
               Logger.Write("VerifyEverythingCreated returned problematic folder: " + problematicFolderNames,
                            LogCategories.Utility.ToString(), 2);
               OptionsDialog dialog = new OptionsDialog();
               dialog.StartPosition = FormStartPosition.CenterScreen;
               dialog.StartWithFolders = true;

               // Any result other than OK ends the program: Application.Exit is requested, the
               // form is hidden, and the return skips the rest of loading.
               if(DialogResult.OK != dialog.ShowDialog(this))
               {
                  Logger.Write("The user did not correct the paths: " + problematicFolderNames,
                            LogCategories.Utility.ToString(), 1);
                  Application.Exit();
                  this.Hide();
                  return;
               }
            }

            // Runs after the folder check and before the login dialog, so any reset of the API
            // hosts is in place before credentials are entered.
            ResetApiUrlsIfNeeded();

            // The login form is offered only when the network check reports online and credentials
            // are not remembered; it is modal and its result is not examined.
            if (AutoWebProxy.IsNetConnectOnline && (Preferences.RememberApiCredentials == false))
            {
               OptionsDialog dialog = new OptionsDialog();
               dialog.ModifyDialogForLogin();
               dialog.StartPosition = FormStartPosition.CenterScreen;
               dialog.ShowDialog(this);
            }

            AllowDrop = true;

            Text = Resources.AppName;

            manageSignupMessage();

            findPane1.ImageList = imageList1;
            tvNav.ExpandAll();
            // Building the tree selects the drafts node, which raises AfterSelect and loads the
            // envelope workspace, and so sets m_currentWorkspaceControl before the form is
            // enabled.
            LoadNavTree(true);
            Cursor = Cursors.Default;
            Enabled = true;

            // StartFileSystemWatcher calls tvNav.Invoke, which relies on the tree's window handle
            // existing by the time Load runs.
            StartFileSystemWatcher();

            if (Preferences.CheckForUpdates)
               CheckForUpdates(false);

            // RunWorkerAsync throws if the worker is already running, so the start is guarded by
            // IsBusy.
            if (!sendingBackgroundWorker.IsBusy)
               sendingBackgroundWorker.RunWorkerAsync();

            // The post-processing worker loops for the life of the form, turning sent envelopes
            // into contacts every five seconds.
            envelopePostProcessingWorker.RunWorkerAsync();

            // From here on, command lines broadcast by other launches reach OnCommandLine.
            CommandLineBroadcast.Instance.CommandLinePassed += OnCommandLine;

            // The assignment only reads TemplateIndexSingle.Instance during startup.
            TemplateIndex forInitialization = TemplateIndexSingle.Instance;

            CheckAccountAndSyncWebTemplatesAsync();

            // Show config if it is different then default
            if (!Preferences.DefaultServerLocationsSetName.Equals("Production (Default)"))
            {
               // A non-default server set is appended to the title, e.g. a set named Staging gives
               // the app name, a dash and Staging.
               Text = string.Format("{0} - {1}", Resources.AppName, Preferences.DefaultServerLocationsSetName);
            }
         }
         catch (Exception ex)
         {
            // The exception policy named UI Policy decides whether the exception propagates; the
            // other UI handlers in this class follow the same pattern.
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
            if (rethrow) throw;
         }
      }

      /// <summary>
      /// Runs on the account-check worker thread. With the WillNotStore permission the temporary
      /// web-templates folder is deleted with its contents; otherwise the server templates are
      /// written into it. Failures, including deleting a folder that does not exist, are logged at
      /// priority 3 and not rethrown.
      /// </summary>
      private void syncWebTemplates()
      {
         try
         {
            if (Preferences.ServerSideTemplatesPermission == ServerSideTemplatesPermissionType.WillNotStore)
            {
               Directory.Delete(Preferences.TemporaryWebTemplatesFolder, true);
            }
            else
            {
               Template.Web.SaveServerTemplatesAsBraroRiaTemplates(Preferences.TemporaryWebTemplatesFolder);
            }
         }
         catch (Exception ex)
         {
            Logger.Write(ex.ToString(), LogCategories.Utility.ToString(), 3);
         }
      }

      /// <summary>
      /// This resets the connection URLS if they are not correct.
      /// </summary>
      private void ResetApiUrlsIfNeeded()
      {
         // Check for the production defaults
         if (Preferences.DefaultServerLocationsSetName.Equals("Production (Default)"))
         {
            // Reset and save the options if the broker has been transitioned
            bool settingsWereReset = false;
            // Applies only when the active server set is the one keyed Production (Default). Each
            // host that differs from that set's URL is overwritten and reported in a message box,
            // and the second check also switches SalesforceEnabled back on. If either host was
            // reset, the options dialog follows so settings are confirmed against the new hosts.
            if (!Preferences.ApiHost.Equals(Preferences.ServerLocationSets["Production (Default)"].DocuSignApiUrl))
            {
               Preferences.ApiHost = Preferences.ServerLocationSets["Production (Default)"].DocuSignApiUrl;
               MessageBox.Show(this, Resources.BraroRia_ApiHostReset, Application.ProductName);
               settingsWereReset = true;
            }
            if (!Preferences.SalesforceApiHost.Equals(Preferences.ServerLocationSets["Production (Default)"].SalesforceApiUrl))
            {
               Preferences.SalesforceApiHost = Preferences.ServerLocationSets["Production (Default)"].SalesforceApiUrl;
               Preferences.SalesforceEnabled = true;
               MessageBox.Show(this, Resources.BraroRia_SalesforceApiHostReset);
               settingsWereReset = true;
            }
            if (settingsWereReset)
            {
               // Show the user the options dialog
               //Make them re-log into api if they have to save settings
               ShowOptionsDialog();
            }
         }
      }

      /// <summary>
      /// CheckAndSaveEverything can cancel the close because of unsaved changes, a failed save or
      /// the outbox prompt. When closing goes ahead, the console session is logged out if online
      /// and logged in, SalesForceLogout runs, and a still-running account-check worker is asked to
      /// cancel; an exception from that request is swallowed.
      /// </summary>
      private void DocuSignClosing(object sender, System.ComponentModel.CancelEventArgs e)
      {
         // Can cancel and abort the shutdown. 
         if (CheckAndSaveEverything() == false)
         {
            e.Cancel = true;
            return;
         }

         // If we are proceeding w/shutdown, and we have a connection 
         // to DocuSign!  Close the connection (call Logout API)
         if (AutoWebProxy.IsNetConnectOnline && console1.LoggedIn)
         {
            console1.Logout();
         }

         // DocuSign is going down
         e.Cancel = false;
         if (!e.Cancel)
         {
            // Logout from salesforce if we are exiting
            SalesForceLogout();

            // Kill any running background tasks. !
            try
            {
               if (accountAndWebTemplatesCheckBackgroundWorker.IsBusy)
                  accountAndWebTemplatesCheckBackgroundWorker.CancelAsync();
            }
            catch
            {
               //We were closing before without problems
            }
         }
      }

      /// <summary>
      /// Acts only when a logged-in service object exists. Logout is tried only while online and
      /// its errors are logged at priority 3; LoginOnLoad is set whether or not the logout call
      /// ran.
      /// </summary>
      private static void SalesForceLogout()
      {
         if (SalesForceLoginDialog.SalesForceServiceLoggedIn != null)
         {
            try
            {
               if (AutoWebProxy.IsNetConnectOnline)
               {
                  SalesForceLoginDialog.SalesForceServiceLoggedIn.logout();
               }
            }
            catch (Exception exception)
            {
               Logger.Write(exception.ToString(), LogCategories.Utility.ToString(), 3);
            }
            // Make sure that if they log into DocuSign, they are prompted to log into salesforce
            SalesForceLoginDialog.LoginOnLoad = true;
         }
      }

      /// <summary>
      /// Ask user if they want to save unsaved changes.  Return false
      /// if CANCEL is chosen, else perform the save operation and 
      /// return true.
      /// 
      /// If there's nothing to save, simply return true.
      /// </summary>
      /// <returns></returns>
      private bool CheckAndSaveEverything()
      {
         // Two gates in order: unsaved work (Cancel or a failed save keeps the window open, No
         // discards), then the outbox prompt when online and the outbox holds any file. Yes to the
         // outbox prompt wakes the sending thread and also returns false, so the window stays open
         // while sending runs; No lets the close proceed.
         if (IsAnythingDirty())
         {
            DialogResult result;
            result = MessageBox.Show(this, Resources.SaveEverything, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel) return false;
            if (result == DialogResult.Yes)
            {
               if (SaveEverything() != 0)
               {
                  return false;
               }
            }
         }

         // If we have envelopes in the outbox, and we are connected to the network,
         // we should ask the user if they want to send prior to closing...
         if (AutoWebProxy.IsNetConnectOnline)
         {
            // Counts every file in the outbox folder, whatever its extension.
            if (Directory.GetFiles(Preferences.OutboxFolder).Length > 0)
            {
               DialogResult result = MessageBox.Show(this, Resources.BraroRia_ExitSendEnvelopesInOutbox, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
               if (result == DialogResult.Yes)
               {
                  DocuSignFile.SendingEvent.Set();
                  return false;
               }
               else if (result == DialogResult.Cancel)
               {
                  return false;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Only the template and envelope managers are asked; the other workspace controls are not
      /// consulted.
      /// </summary>
      private bool IsAnythingDirty()
      {
         if (templateManager1.IsAnythingDirty()) return true;
         if (envelopeManager1.IsAnythingDirty()) return true;
         return false;
      }

      /// <summary>
      /// Save everything, return 0 if successful, return 1 if something goes wrong.
      /// </summary>
      /// <returns></returns>
      private int SaveEverything()
      {
         // Stops at the first manager that reports a non-zero result, so envelopes are not saved
         // when the template save fails.
         if (templateManager1.SaveEverything() != 0)
         {
            return 1;
         }
         if (envelopeManager1.SaveEverything() != 0)
         {
            return 1;
         }
         return 0;
      }

      /// <summary>
      /// Repaints the menu, tool strip and find pane after a resize; any exception from the refresh
      /// calls is swallowed.
      /// </summary>
      private void DocuSignPro_Resize(object sender, EventArgs e)
      {
         try
         {
            menuStrip1.Refresh();
            toolStrip1.Refresh();
            findPane1.Refresh();
         }
         catch
         {
            // Eat this exception, which periodically occurs during the ToolStrip.Refresh call above.
         }
      }

      /// <summary>
      /// Paints the tool strip's corner pixels in the colour the top gradient panel has at the
      /// strip's left and right edges, so the corners blend with the panel behind. The gradient is
      /// drawn into a bitmap one pixel high and as wide as the panel; since the panel's gradient is
      /// horizontal, colour varies only with x and one row is enough to sample.
      /// </summary>
      private void toolStrip1_Paint(object sender, PaintEventArgs e)
      {
         // Marry toolbar-color with background color of the panel

         try
         {
            Graphics grfx = e.Graphics;
            // Only row 0 exists; the fill rectangle is as tall as the panel but only its first row
            // lands in the bitmap.
            Bitmap b = new Bitmap(gradientPanelTop.Width, 1);
            Graphics g = Graphics.FromImage(b);
            Rectangle r = new Rectangle(0, 0, gradientPanelTop.Width, gradientPanelTop.Height);
            LinearGradientBrush lfb = new LinearGradientBrush(r, gradientPanelTop.GradientStartColor, gradientPanelTop.GradientEndColor, gradientPanelTop.GradientMode);
            g.FillRectangle(lfb, r);

            // Top, left pixel
            Color pixel = b.GetPixel(toolStrip1.Left, 0);
            // With the strip at Left 3 the sample comes from column 3. GetPixel throws for a
            // column outside 0 to Width-1, and the catch then leaves the remaining corners
            // unpainted.
            SolidBrush brush = new SolidBrush(pixel);
            r = new Rectangle(0, 0, 1, 1);
            grfx.FillRectangle(brush, r);

            // Bottom, left pixel
            r = new Rectangle(0, toolStrip1.Height - 2, 1, 2);
            // Bottom-left corner: a 1x2 block at the left edge plus one pixel beside it on the
            // last row, an L of three pixels.
            grfx.FillRectangle(brush, r);
            r = new Rectangle(1, toolStrip1.Height - 1, 1, 1);
            grfx.FillRectangle(brush, r);

            // Top, right pixel
            pixel = b.GetPixel(toolStrip1.Left + toolStrip1.Width, 0);
            // The right sample is taken at Left+Width, the first column past the strip: for Left 3
            // and Width 500 it reads column 503.
            brush = new SolidBrush(pixel);
            // Top-right corner: three pixels along the top row and two more down the right edge.
            r = new Rectangle(toolStrip1.Width - 3, 0, 3, 1);
            grfx.FillRectangle(brush, r);
            r = new Rectangle(toolStrip1.Width - 1, 1, 1, 2);
            grfx.FillRectangle(brush, r);

            // Bottom, right pixel
            r = new Rectangle(toolStrip1.Width - 2, toolStrip1.Height - 1, 2, 1);
            // Bottom-right corner: two pixels on the last row and one above them at the far edge.
            grfx.FillRectangle(brush, r);
            r = new Rectangle(toolStrip1.Width - 1, toolStrip1.Height - 2, 1, 1);
            grfx.FillRectangle(brush, r);

            if (brush != null)
               brush.Dispose();
         }
         catch
         {
            // NOP
         }

      }
      #endregion //DocuSignForm Methods

      /// <summary>
      /// Raised by any manager control when its items or selection change; refreshing menus keeps
      /// enablement in step with the selection count.
      /// </summary>
      void WorkspaceControl_OnItemChanged(IWorkspaceControl sender, EventArgs e)
      {
         try
         {
            SetMenuState();
         }
         catch (Exception ex)
         {
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
            if (rethrow) throw;
         }
      }

      #region Notebook panel methods


      /// <summary>
      /// Rebuilds the whole navigation tree from the Preferences folders and reassigns every node
      /// field, so node references taken before the rebuild no longer point into the tree. Each
      /// TreeUI.LoadNavTreeNodes call adds one node under the given collection with its workspace
      /// type, label, folder, two flags and image. BeginUpdate suppresses redraw during the
      /// rebuild, and the finally makes the tree visible even if a call throws.
      /// </summary>
      private void LoadNavTree(bool selectFirstNode)
      {
         try
         {
            tvNav.BeginUpdate();
            tvNav.Nodes.Clear();

            m_consoleTreeNode = TreeUI.LoadNavTreeNodes(tvNav.Nodes, NavigationTag.WorkspaceType.Console, Resources.NavTreeMyAccount, string.Empty, false, ImageListImages.Console, false);
            m_envelopesTreeNode = TreeUI.LoadNavTreeNodes(tvNav.Nodes, NavigationTag.WorkspaceType.None, Resources.NavTreeEnvelopes, String.Empty, false, ImageListImages.Envelope, false);
            m_draftsTreeNode = TreeUI.LoadNavTreeNodes(m_envelopesTreeNode.Nodes, NavigationTag.WorkspaceType.Envelope, Resources.NavTreeDrafts, Preferences.DraftsFolder, true, ImageListImages.Drafts, true);
            m_outBoxTreeNode = TreeUI.LoadNavTreeNodes(m_envelopesTreeNode.Nodes, NavigationTag.WorkspaceType.Envelope, Resources.NavTreeOutbox, Preferences.OutboxFolder, false, ImageListImages.Outbox, false);
            m_invalidItemsTreeNode = TreeUI.LoadNavTreeNodes(m_envelopesTreeNode.Nodes, NavigationTag.WorkspaceType.Envelope, Resources.NavTreeInvalidItems, Preferences.InvalidItemsFolder, false, ImageListImages.Invalid, true);
            m_sentItemsTreeNode = TreeUI.LoadNavTreeNodes(m_envelopesTreeNode.Nodes, NavigationTag.WorkspaceType.Envelope, Resources.NavTreeSentItems, Preferences.SentItemsFolder, true, ImageListImages.SentItems, true);
            m_templatesTreeNode = TreeUI.LoadNavTreeNodes(tvNav.Nodes, NavigationTag.WorkspaceType.Template, Resources.NavTreeTemplates, Preferences.TemplatesFolder, true, ImageListImages.Templates, true);
            m_templatesServerSideTreeNode = TreeUI.LoadNavTreeNodes(m_templatesTreeNode.Nodes, NavigationTag.WorkspaceType.Template, Resources.NavTreeTemplatesServerSide, Preferences.TemporaryWebTemplatesFolder, false, ImageListImages.TemplatesServerSide, true);
            // Under WillNotStore the server-side templates node is built and then detached, so the
            // field still holds it for showHideWebTemplatesTreeNode to re-add later.
            if (Preferences.ServerSideTemplatesPermission == ServerSideTemplatesPermissionType.WillNotStore)
            {
               //if the user set the field permission to the "willnotstore" remove the sidenote
               m_templatesTreeNode.Nodes.Remove(m_templatesServerSideTreeNode);
            }
            m_formFieldTabsTreeNode = TreeUI.LoadNavTreeNodes(tvNav.Nodes, NavigationTag.WorkspaceType.CustomTab, Resources.NavTreeFormFieldLibrary, Preferences.CustomTabsFolder, true, ImageListImages.CustomTabs, true);

            m_contactsTreeNode = TreeUI.LoadNavTreeNodes(tvNav.Nodes, NavigationTag.WorkspaceType.Contact, Resources.NavTreeContacts, Preferences.ContactsFolder, false, ImageListImages.Contact, true);
            m_contactsServerSideTreeNode = TreeUI.LoadNavTreeNodes(m_contactsTreeNode.Nodes, NavigationTag.WorkspaceType.Contact, Resources.NavTreeContactsServerSide, "", false, ImageListImages.ContactServerSide, false);

            m_deletedItemsTreeNode = TreeUI.LoadNavTreeNodes(tvNav.Nodes, NavigationTag.WorkspaceType.DeletedItems, Resources.NavTreeDeletedItems, Preferences.DeletedItemsFolder, false, ImageListImages.TrashCan, false);

            tvNav.ExpandAll();
            tvNav.EndUpdate();

            // Selecting drafts raises AfterSelect, which loads the envelope workspace;
            // DirectoryAdded passes false because it restores its own previous selection.
            if (selectFirstNode)
            {
               tvNav.Nodes[0].EnsureVisible();
               tvNav.SelectedNode = m_draftsTreeNode;
            }
         }
         finally
         {
            tvNav.EndUpdate();
            tvNav.Visible = true;
         }
      }

      #endregion //Notebook panel methods

      #region Navigation TreeView Methods

      // Click on the node wouldn't update the selected node
      private void tvNav_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
      {
         try
         {
            tvNav.SelectedNode = e.Node;
         }
         catch (Exception ex)
         {
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
            if (rethrow) throw;
         }
      }

      /// <summary>
      /// Switches the workspace to match the chosen node. Web and SOAP errors are held in
      /// webExceptionEncountered and shown in the finally after the cursor is reset; argument-range
      /// errors are only logged; other errors go to the exception policy.
      /// </summary>
      private void tvNav_AfterSelect(object sender, TreeViewEventArgs e)
      {
         Exception webExceptionEncountered = null;
         try
         {
            Cursor = Cursors.WaitCursor;

            // Choosing the Envelopes parent redirects to Drafts; setting SelectedNode raises
            // AfterSelect again for Drafts, which loads that workspace before this call continues.
            if (e.Node == m_envelopesTreeNode)
            {
               tvNav.SelectedNode = m_draftsTreeNode;
            }

            // A node labelled exactly Envelopes keeps the header and workspace that the nested
            // Drafts selection set.
            if (e.Node.Text != "Envelopes")
            {
               gradientPanelWorkspace.HeaderText = e.Node.Text;
               // The node's ImageIndex also indexes imageList1 for the header logo.
               gradientPanelWorkspace.LogoImage = imageList1.Images[e.Node.ImageIndex];

               NavigationTag nt = e.Node.Tag as NavigationTag;
               if (nt != null)
               {
                  // The console starts a login on its first visit; the workspace switch below
                  // happens either way.
                  if (nt.workspace == NavigationTag.WorkspaceType.Console)
                  {
                     if (!console1.LoggedIn)
                     {
                        console1.BeginLogin();
                     }
                  }

                  if (m_currentWorkspaceControl != null)
                  {
                     m_currentWorkspaceControl.Visible = false;
                  }
                  // Each branch shows one control from m_managerControls, records it as current,
                  // refreshes menus and then loads its folder. SetMenuState runs before LoadData,
                  // so menus already match the new workspace if loading throws.
                  if (nt.workspace == NavigationTag.WorkspaceType.Envelope)
                  {
                     foreach (Control control in m_managerControls)
                     {
                        control.Visible = ReferenceEquals(control, envelopeManager1);
                     }
                     m_currentWorkspaceControl = envelopeManager1;
                     SetMenuState();
                     envelopeManager1.LoadData(nt.directory);
                  }
                  else if (nt.workspace == NavigationTag.WorkspaceType.Template)
                  {
                     foreach (Control control in m_managerControls)
                     {
                        control.Visible = ReferenceEquals(control, templateManager1);
                     }
                     m_currentWorkspaceControl = templateManager1;
                     SetMenuState();
                     templateManager1.LoadData(nt.directory);
                     // The template branch refreshes menus a second time, after LoadData has
                     // filled its items.
                     SetMenuState();
                  }
                  else if (nt.workspace == NavigationTag.WorkspaceType.Console)
                  {
                     foreach (Control control in m_managerControls)
                     {
                        control.Visible = ReferenceEquals(control, console1);
                     }
                     // The console branch loads no folder; the SetMenuState call after the chain
                     // covers its menus.
                     m_currentWorkspaceControl = console1;
                  }
                  else if (nt.workspace == NavigationTag.WorkspaceType.Contact)
                  {
                     foreach (Control control in m_managerControls)
                     {
                        control.Visible = ReferenceEquals(control, contactManager1);
                     }
                     m_currentWorkspaceControl = contactManager1;
                     SetMenuState();
                     contactManager1.LoadData(nt.directory);
                  }
                  else if (nt.workspace == NavigationTag.WorkspaceType.CustomTab)
                  {
                     foreach (Control control in m_managerControls)
                     {
                        control.Visible = ReferenceEquals(control, customTabManager1);
                     }
                     m_currentWorkspaceControl = customTabManager1;
                     SetMenuState();
                     customTabManager1.LoadData(nt.directory);
                  }
                  else if (nt.workspace == NavigationTag.WorkspaceType.DeletedItems)
                  {
                     foreach (Control control in m_managerControls)
                     {
                        control.Visible = ReferenceEquals(control, deletedItemsManager);
                     }
                     m_currentWorkspaceControl = deletedItemsManager;
                     SetMenuState();
                     deletedItemsManager.LoadData(nt.directory);
                  }
               }
            }

            // Runs for every selection, including nodes without a NavigationTag, so it depends on
            // m_currentWorkspaceControl set by an earlier selection.
            SetMenuState();
         }
         catch (SoapException swex)
         {
            webExceptionEncountered = swex;
         }
         catch (WebException webex)
         {
            webExceptionEncountered = webex;
         }
         catch (ArgumentOutOfRangeException aorex)
         {
            Logger.Write(aorex.ToString(), LogCategories.Utility.ToString(), 3);
         }
         catch (Exception ex)
         {
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
            if (rethrow) throw;
         }
         finally
         {
            Cursor = Cursors.Default;
            // Display any web exception encountered.
            if (webExceptionEncountered != null)
            {
               MessageBox.Show(this, webExceptionEncountered.Message, Application.ProductName);
               // In case of error loading Draft Templates or Contacts, restore node to current selection.
               // This will force a reload of the current selection which might succeed now if the
               // current selection was the offending node referenced.
               NavigationTag nt = e.Node.Tag as NavigationTag;
               if (nt != null)
               {
                  if (nt.workspace == NavigationTag.WorkspaceType.Template)
                  {
                     tvNav.SelectedNode = m_templatesTreeNode;
                  }
                  else if (nt.workspace == NavigationTag.WorkspaceType.Contact)
                  {
                     tvNav.SelectedNode = m_contactsTreeNode;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Validates and applies a folder rename typed into the tree. Validation failures set
      /// errorText, which the finally shows and uses to cancel the edit so the node text reverts.
      /// The tag's directory is switched to the new path before the move, and the catch restores
      /// orgDirectory if a move fails and the policy does not rethrow.
      /// </summary>
      private void tvNav_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
      {
         string errorText = String.Empty;
         NavigationTag nt = e.Node.Tag as NavigationTag;
         // nt.directory is read before any check, so the edited node must carry a NavigationTag.
         string orgDirectory = nt.directory;

         try
         {
            //  No edit? or no change?
            if (e.Label != null)
            {
               // No name specified?
               if (String.IsNullOrEmpty(e.Label))
               {
                  errorText = Resources.NavTreeRenameMustSpecifyName;
               }
               // System Folder?
               else if (e.Node.Parent == null || (e.Node.Parent.Tag is NavigationTag == false))
               {
                  // Top-level nodes and nodes whose parent has no NavigationTag are fixed folders
                  // and are not renamed.
                  errorText = Resources.NavTreeRenameUnableToRename;
               }
               else
               {
                  NavigationTag parent = e.Node.Parent.Tag as NavigationTag;

                  //Check that we have a valid path
                  if (!Directory.Exists(parent.directory))
                  {
                     errorText = Resources.NavTreeRenameUnableToRename;
                  }
                  // Name in use already?
                  else if (Directory.GetFileSystemEntries(parent.directory, e.Label).Length > 0)
                  {
                     // The typed name is used as a search pattern in the parent folder, so any
                     // file or folder matching it blocks the rename.
                     errorText = Resources.NavTreeRenameDuplicateName;
                  }
                  else
                  {
                     IWorkspaceControl workspaceControl = GetWorkspaceControlFromNavigationTag(nt);
                     try
                     {
                        // Pausing the manager's file watching keeps it from reacting to the move
                        // in progress; the finally restarts it even if a move throws.
                        workspaceControl.StopWatchingFiles();

                        DirectoryInfo di = new DirectoryInfo(nt.directory);
                        string newDirectory = Path.Combine(di.Parent.FullName, e.Label);
                        string oldDirectory = nt.directory;
                        // The tag changes first; if a Move below throws, the outer catch puts
                        // orgDirectory back.
                        nt.directory = newDirectory;

                        if (string.Equals(oldDirectory, newDirectory, System.StringComparison.InvariantCultureIgnoreCase))
                        {
                           // When old and new paths differ only in case, the folder passes through
                           // a temporary name: renaming Work to work moves it to work_ (or work__
                           // if that exists) and then to work.
                           string tempDirectory = newDirectory + "_";
                           while (Directory.Exists(tempDirectory))
                              tempDirectory += "_";

                           Directory.Move(oldDirectory, tempDirectory);
                           Directory.Move(tempDirectory, newDirectory);
                        }
                        else
                        {
                           Directory.Move(oldDirectory, newDirectory);
                        }
                     }
                     finally
                     {
                        workspaceControl.StartWatchingFiles();
                     }
                  }
               }
            }
         }
         catch (Exception ex)
         {
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
            if (rethrow) throw;
            // Reached only when the policy swallows the exception: the label edit is undone and
            // the tag points at the original folder again.
            e.CancelEdit = true;
            nt.directory = orgDirectory;
         }
         finally
         {
            // Label editing is switched off after every edit; BeginRename turns it on for one node
            // at a time.
            tvNav.LabelEdit = false;
            if (string.IsNullOrEmpty(errorText) == false)
            {
               MessageBox.Show(errorText);
               e.CancelEdit = true;
            }
         }
      }

      /// <summary>
      /// Prepares the navigation context menu on a right-click. The clicked node is saved for
      /// ContextMenu_Click, every item is made visible, the empty-trash item stays only for the
      /// node using the trash-can image, and folder commands follow the node's NavigationTag flags.
      /// A node without a tag leaves every folder command disabled; a click on empty space stores
      /// null and leaves the menu as it was.
      /// </summary>
      private void tvNav_MouseDown(object sender, MouseEventArgs e)
      {
         try
         {
            if (e.Button == MouseButtons.Right)
            {
               m_contextMenuTreeNode = tvNav.GetNodeAt(e.X, e.Y);

               if (m_contextMenuTreeNode == null)
               {
                  return;
               }

               foreach (ToolStripItem toolStripItem in contextMenuNav.Items)
               {
                  toolStripItem.Visible = true;
               }
               bool allowEmptyRecycleBin = (m_contextMenuTreeNode.ImageIndex == (int)ImageListImages.TrashCan);
               tscmiEmptyDeletedItems.Visible = allowEmptyRecycleBin;

               // Determine whether to display the new folder option
               bool allowFolders = false;
               bool allowEdit = false;

               if (m_contextMenuTreeNode.Tag is NavigationTag)
               {
                  NavigationTag nt = m_contextMenuTreeNode.Tag as NavigationTag;
                  allowFolders = nt.allowFolders;
                  allowEdit = nt.allowEdit;
               }

               tscmiFolderNew.Enabled = allowFolders;
               tscmiFolderMove.Enabled = allowEdit;
               tscmiFolderCopy.Enabled = allowEdit;
               tscmiFolderDelete.Enabled = allowEdit;
               tscmiFolderRename.Enabled = allowEdit;

               // Captions embed the node's text through resource formats, so each command names
               // the folder it applies to.
               tscmiFolderMove.Text = string.Format(Resources.NavTreeContextMenuMoveFolder, m_contextMenuTreeNode.Text);
               tscmiFolderCopy.Text = string.Format(Resources.NavTreeContextMenuCopyFolder, m_contextMenuTreeNode.Text);
               tscmiFolderDelete.Text = string.Format(Resources.NavTreeContextMenuDeleteFolder, m_contextMenuTreeNode.Text);
               tscmiFolderRename.Text = string.Format(Resources.NavTreeContextMenuRenameFolder, m_contextMenuTreeNode.Text);
               tscmiEmptyDeletedItems.Text = string.Format(Resources.NavTreeContextMenuEmptyTrash, m_contextMenuTreeNode.Text);
            }
         }
         catch (Exception ex)
         {
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
            if (rethrow) throw;
         }
      }
      #endregion //Navigation TreeView Methods

      #region Menu & Toolbar Methods
      /// <summary>
      /// Derives menu and toolbar state from the current workspace control's capability flags and
      /// selection count, and folder commands from the selected node's NavigationTag. The
      /// detail-area context menu copies Enabled from the main menu items, so those copies must
      /// follow the main assignments.
      /// </summary>
      private void SetMenuState()
      {
         tsmiOpen.Visible = m_currentWorkspaceControl.CanOpen;
         tsmiFolder.Visible = m_currentWorkspaceControl.CanMove;
         tssepFile1.Visible = m_currentWorkspaceControl.CanMove;
         tssepFile2.Visible = m_currentWorkspaceControl.CanPrint;

         // Most item commands need at least one selected item; cut, delete and move also need the
         // matching capability.
         tsmiOpenSelectedItems.Enabled = m_currentWorkspaceControl.SelectedItems.Count > 0;

         tsmiEdit.Visible = m_currentWorkspaceControl.CanEdit;
         tsmiCut.Enabled = (m_currentWorkspaceControl.SelectedItems.Count > 0) && m_currentWorkspaceControl.CanMove;
         tsmiCopy.Enabled = (m_currentWorkspaceControl.SelectedItems.Count > 0);
         tsmiPaste.Enabled = m_currentWorkspaceControl.CanPaste;

         tsmiDelete.Enabled = (m_currentWorkspaceControl.SelectedItems.Count > 0) && m_currentWorkspaceControl.CanDelete;
         tsmiRename.Enabled = (m_currentWorkspaceControl.SelectedItems.Count > 0);
         toolStripSeparatorEditMove.Visible = m_currentWorkspaceControl.AllowMoving;
         tsmiMoveToFolder.Visible = m_currentWorkspaceControl.AllowMoving;
         tsmiMoveToFolder.Enabled = (m_currentWorkspaceControl.SelectedItems.Count > 0) && m_currentWorkspaceControl.CanMove;
         tsmiCopyToFolder.Visible = m_currentWorkspaceControl.AllowMoving;
         tsmiCopyToFolder.Enabled = (m_currentWorkspaceControl.SelectedItems.Count > 0);

         tsmiView.Visible = m_currentWorkspaceControl.CanViewOptions;
         if (tsmiView.Visible)
         {
            // The arrange-by and columns submenus are rebuilt by the workspace control only while
            // the View menu is visible.
            m_currentWorkspaceControl.UpdateViewArrangeByMenu(tsmiArrangeBy);
            m_currentWorkspaceControl.UpdateViewColumnsMenu(tsmiColumns);
         }

         tsBtnDelete.Visible = m_currentWorkspaceControl.CanDelete;
         tsBtnMoveToFolder.Visible = m_currentWorkspaceControl.CanMove;
         tsBtnMoveToFolder.Enabled = (m_currentWorkspaceControl.SelectedItems.Count > 0);
         // The separator is hidden when both buttons beside it are hidden.
         tssepTB2.Visible = tsBtnDelete.Visible || tsBtnMoveToFolder.Visible;

         // Turn folder functions on or off based on navigation tag and selection and create folder option based on selection
         string navFolderName = string.Empty;
         // With no selected node the folder commands stay disabled and their captions get an empty
         // folder name.
         bool allowFolders = false;
         bool allowEdit = false;
         if (tvNav.SelectedNode != null)
         {
            navFolderName = tvNav.SelectedNode.Text;

            NavigationTag nt = tvNav.SelectedNode.Tag as NavigationTag;
            if (nt != null)
            {
               allowFolders = nt.allowFolders;
               allowEdit = nt.allowEdit;
            }
         }
         tsmiFolderNew.Enabled = allowFolders;
         tsmiFolderMove.Enabled = allowEdit;
         tsmiFolderCopy.Enabled = allowEdit;
         tsmiFolderDelete.Enabled = allowEdit;
         tsmiFolderRename.Enabled = allowEdit;

         tsmiFolderMove.Text = string.Format(Resources.NavTreeContextMenuMoveFolder, navFolderName);
         tsmiFolderCopy.Text = string.Format(Resources.NavTreeContextMenuCopyFolder, navFolderName);
         tsmiFolderDelete.Text = string.Format(Resources.NavTreeContextMenuDeleteFolder, navFolderName);
         tsmiFolderRename.Text = string.Format(Resources.NavTreeContextMenuRenameFolder, navFolderName);

         // tsmiOpen.Enabled is not assigned in this method, so tsdcmiOpen copies whatever value it
         // currently holds.
         tsdcmiOpen.Enabled = (tsmiOpen.Enabled);
         tsdcmiCut.Enabled = (tsmiCut.Enabled);
         tsdcmiCopy.Enabled = (tsmiCopy.Enabled);
         tsdcmiPaste.Enabled = (tsmiPaste.Enabled);
         tsdcmiDelete.Enabled = (tsmiDelete.Enabled);
         tsdcmiMoveToFolder.Enabled = (tsmiMoveToFolder.Enabled);
         tsdcmiCopyToFolder.Enabled = (tsmiCopyToFolder.Enabled);
         tsdcmSeparatorEditMove.Visible = m_currentWorkspaceControl.AllowMoving;
         tsdcmiMoveToFolder.Visible = m_currentWorkspaceControl.AllowMoving;
         tsdcmiCopyToFolder.Visible = m_currentWorkspaceControl.AllowMoving;

      }

      /// <summary>
      /// Calls the two-out overload of VerifyEverythingCreated and passes only when no folder is
      /// reported missing. Otherwise the missing folders are listed in a message box and false is
      /// returned, and the caller skips creating or opening items.
      /// </summary>
      private static bool foldersExist()
      {

         StringCollection missingFolders;
         StringCollection foldersToCreate = new StringCollection();

         Preferences.VerifyEverythingCreated(out foldersToCreate, out missingFolders);

         if (0 == missingFolders.Count)
         {
            return true;
         }

         string foldersNames = Preferences.ProblematicFoldersAsString(missingFolders);

         MessageBox.Show(string.Format(Resources.BraroRia_NonExistingFolders, foldersNames),
                     Application.ProductName);

         return false;
      }

      /// <summary>
      /// One handler for the main menu, tool strip and detail context menu: sender is compared with
      /// each item in turn, so an item wired here but absent from the chain does nothing. IO, web,
      /// SOAP and access errors show a message prefixed with UnableToCompleteOperation, and only IO
      /// and web errors are also logged at priority 2. Other errors go to the exception policy.
      /// </summary>
      private void Toolbar_Click(object sender, EventArgs e)
      {
         try
         {
            // Envelopes
            if (sender == tsBtnSend || sender == tsmiSend)
            {
               // Sending is asynchronous; this only wakes or starts the sending worker.
               this.SendAsync();
            }

            // Panel Show/Hide
            else if (sender == tsbtnFind)
            {
               // The Find button and Find menu item mirror each other's checked state, and the gap
               // panel below the find pane is shown only together with the pane.
               tsmiFind.Checked = tsbtnFind.Checked;
               findPane1.Visible = tsbtnFind.Checked;
               findPane1.Refresh();
               panelFindBottomGap.Visible = findPane1.Visible;
            }
            else if (sender == tsBtnMyAccount)
            {
               tvNav.SelectedNode = m_consoleTreeNode;
            }
            else if (sender == tsBtnHelp)
            {
               Helper.ShowHelp();
            }

            // New...
            else if (sender == tsmiNewEnvelope || sender == tsmiNewEnvelope2)
            {
               // New-item commands first confirm that the data folders exist; the bool tells the
               // manager whether it is the workspace on screen.
               if (foldersExist() == false)
                  return;

               envelopeManager1.NewItem(m_currentWorkspaceControl == envelopeManager1);
            }
            else if (sender == tsmiNewTemplate || sender == tsmiNewTemplate2)
            {
               if (foldersExist() == false)
                  return;

               templateManager1.NewItem(m_currentWorkspaceControl == templateManager1);
            }
            else if (sender == tsmiNewCustomTab || sender == tsmiNewCustomTab2)
            {
               if (foldersExist() == false)
                  return;

               customTabManager1.NewItem(m_currentWorkspaceControl == customTabManager1);
            }
            else if (sender == tsmiNewContact || sender == tsmiNewContact2)
            {
               if (foldersExist() == false)
                  return;

               contactManager1.NewItem(m_currentWorkspaceControl == contactManager1);
            }

            // Folder Create/Copy/Move/Delete/Rename
            else if (sender == tsmiOpenSelectedItems || sender == tsdcmiOpen || sender == tsdcmiOpen)
            {
               if (foldersExist() == false)
                  return;

               m_currentWorkspaceControl.OpenSelectedItems();
            }
            else if (sender == tsmiFolderNew)
            {
               CreateNewFolder(tvNav.SelectedNode);
            }
            else if (sender == tsmiFolderMove)
            {
               CopyOrMoveFolder(tvNav.SelectedNode, MoveFolderDialog.DialogModes.Move);
            }
            else if (sender == tsmiFolderCopy)
            {
               CopyOrMoveFolder(tvNav.SelectedNode, MoveFolderDialog.DialogModes.Copy);
            }
            else if (sender == tsmiFolderDelete)
            {
               DeleteFolder(tvNav.SelectedNode);
            }
            else if (sender == tsmiFolderRename)
            {
               BeginRename(tvNav.SelectedNode);
            }
            else if (sender == tsmiExit)
            {
               // Exit this program.
               Close();
            }

            // Edit...
            else if (sender == tsmiCut || sender == tsdcmiCut)
            {
               m_currentWorkspaceControl.Cut();
            }
            else if (sender == tsmiCopy || sender == tsdcmiCopy)
            {
               m_currentWorkspaceControl.Copy();
            }
            else if (sender == tsmiPaste || sender == tsdcmiPaste)
            {
               m_currentWorkspaceControl.Paste();
            }
            else if (sender == tsmiDelete || sender == tsdcmiDelete || sender == tsBtnDelete)
            {
               if (m_currentWorkspaceControl == deletedItemsManager)
               {
                  // Deleting inside the deleted-items workspace asks first, with plural wording
                  // when more than one item is selected; other workspaces delete without a prompt
                  // here.
                  string warningRecycledItems = m_currentWorkspaceControl.SelectedItems.Count > 1 ?
                     Resources.DeleteRecycledItemsWarning : Resources.DeleteRecycledItemWarning;
                  if (MessageBox.Show(this, warningRecycledItems, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                     return;
               }
               m_currentWorkspaceControl.Delete();
            }
            else if (sender == tsmiRename)
            {
               // Renaming items is not supported here.
            }
            else if (sender == tsmiMoveToFolder || sender == tsBtnMoveToFolder || sender == tsdcmiMoveToFolder)
            {
               // Pass along the WhichFolder method so we know where 
               // to stash the chosen envelope
               m_currentWorkspaceControl.MoveToFolder(GetRootTreeNode);
            }
            else if (sender == tsmiCopyToFolder || sender == tsdcmiCopyToFolder)
            {
               // Pass along the WhichFolder method so we know where 
               // to stash the chosen envelope
               m_currentWorkspaceControl.CopyToFolder(GetRootTreeNode);
            }

            // Navigation...
            else if (sender == tsmiGoDrafts)
            {
               tvNav.SelectedNode = m_draftsTreeNode;
            }
            else if (sender == tsmiGoOutbox)
            {
               tvNav.SelectedNode = m_outBoxTreeNode;
            }
            else if (sender == tsmiInvalid)
            {
               tvNav.SelectedNode = m_invalidItemsTreeNode;
            }
            else if (sender == tsmiGoSentItems)
            {
               tvNav.SelectedNode = m_sentItemsTreeNode;
            }
            else if (sender == tsmiGoTemplates)
            {
               tvNav.SelectedNode = m_templatesTreeNode;
            }
            else if (sender == tsmiGoCustomTabs)
            {
               tvNav.SelectedNode = m_formFieldTabsTreeNode;
            }
            else if (sender == tsmiGoContacts)
            {
               tvNav.SelectedNode = m_contactsTreeNode;
            }
            else if (sender == tsmiGoMyAccount)
            {
               tvNav.SelectedNode = m_consoleTreeNode;
            }

            // Tools...
            else if (sender == tsmiImportContactsFromOutlook)
            {
               ImportOutlookContactsDialog importOutlookContactsDialog = new ImportOutlookContactsDialog();
               importOutlookContactsDialog.ShowDialog();
            }
            else if (sender == tsmiEmptyDeletedItems)
            {
               EmptyRecycleBin(m_deletedItemsTreeNode);
            }
            else if (sender == tsmiOptions)
            {
               ShowOptionsDialog();
            }

            // Help...
            else if (sender == tsmiDocuSignHelp)
            {
               Helper.ShowHelp();
            }
            else if (sender == tsmiDocuSignOnline)
            {
               Process.Start("IExplore.exe", Resources.DocusignOnlineURL);
            }
            else if (sender == welveVioSetupToolStripMenuItem)
            {
               Process.Start("IExplore.exe", Resources.DocuSignProfessonalSetupURL);
            }
            else if (sender == tsmiAbout)
            {
               AboutDialog dialog = new AboutDialog();
               dialog.ShowDialog(this);
            }

            // View...
            else if (sender == tsmiViewPreviewPane)
            {
               // Verify we can make this reference, modify the preferences 
               // on a per-manager basis.
               if (m_currentWorkspaceControl != null)
               {
                  // The preview-pane choice is stored on the current manager only, so each
                  // workspace keeps its own setting.
                  m_currentWorkspaceControl.ShowPreviewPane = tsmiViewPreviewPane.Checked;
               }
            }
            else if (sender == tsmiFind)
            {
               tsbtnFind.Checked = tsmiFind.Checked;
               findPane1.Visible = tsbtnFind.Checked;
               findPane1.Refresh();
               panelFindBottomGap.Visible = findPane1.Visible;
            }
         }
         catch (IOException ioex)
         {
            MessageBox.Show(Resources.UnableToCompleteOperation + " " + ioex.Message, Application.ProductName);
            Logger.Write(ioex.ToString(), LogCategories.UI.ToString(), 2);
         }
         catch (WebException webex)
         {
            MessageBox.Show(Resources.UnableToCompleteOperation + " " + webex.Message, Application.ProductName);
            Logger.Write(webex.ToString(), LogCategories.UI.ToString(), 2);
         }
         catch (SoapException swex)
         {
            MessageBox.Show(Resources.UnableToCompleteOperation + " " + swex.Message, Application.ProductName);
         }
         catch (UnauthorizedAccessException uex)
         {
            MessageBox.Show(Resources.UnableToCompleteOperation + " " + uex.Message, Application.ProductName);
         }
         catch (Exception ex)
         {
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
            if (rethrow) throw;
         }
      }

      /// <summary>
      /// Shows the options dialog and applies its outcome. Only an OK result reloads the tree when
      /// folders changed, refreshes the sign-up link and calls SalesForceLogout when that service's
      /// URL changed. The credentials block runs on any result when the dialog reports a changed
      /// API URL or credentials: it updates the web-templates node, restarts the account check,
      /// clears a credentials error when credentials are now valid, and re-logs the console after a
      /// 500 ms pause.
      /// </summary>
      private void ShowOptionsDialog()
      {
         OptionsDialog optionsDialog = new OptionsDialog();
         optionsDialog.StartPosition = FormStartPosition.CenterScreen;
         if (optionsDialog.ShowDialog(this) == DialogResult.OK)
         {
            // If the local folders have changed, repopulate the TreeView w/the right data.
            if (optionsDialog.FolderChanged)
            {
               LoadNavTree(true);
            }
            manageSignupMessage();

            // Logout of salesforce if url changed
            if (optionsDialog.SalesforceServerUrlChanged)
            {
               SalesForceLogout();
            }

         }

         // Reauthenticate if the suer tried to log on with new credentials or if credentials were changed.
         if (optionsDialog.ApiServerUrlChanged || optionsDialog.ApiCredentialsChanged)
         {
            
            showHideWebTemplatesTreeNode();
            CheckAccountAndSyncWebTemplatesAsync();
            
            //Try to log in again
            if (Preferences.ApiCredentialsValid)
            {
               Tagger.UnsetCredentialsError();
            }
            //Reload console page for my account
            if (console1.LoggedIn)
            {
               console1.Logout();
               Thread.Sleep(500);
               console1.BeginLogin();
            }
         }

         // Show config if it is different then default
         if (!Preferences.DefaultServerLocationsSetName.Equals("Production (Default)"))
         {
            Text = string.Format("{0} - {1}", Resources.AppName, Preferences.DefaultServerLocationsSetName);
         }
         else
         {
            // The default server set shows the product name alone, removing any suffix added
            // earlier.
            Text = Application.ProductName;
         }
      }

      #endregion //Toolbar & Menu Methods

      #region ContextMenu Methods

      /// <summary>
      /// The same folder commands as the main Folder menu, aimed at the node from the last
      /// right-click instead of the selected node.
      /// </summary>
      private void ContextMenu_Click(object sender, EventArgs e)
      {
         try
         {
            // Folder Create/Copy/Move/Delete/Rename/Empty
            if (sender == tscmiFolderNew)
            {
               CreateNewFolder(m_contextMenuTreeNode);
            }
            else if (sender == tscmiFolderMove)
            {
               CopyOrMoveFolder(m_contextMenuTreeNode, MoveFolderDialog.DialogModes.Move);
            }
            else if (sender == tscmiFolderCopy)
            {
               CopyOrMoveFolder(m_contextMenuTreeNode, MoveFolderDialog.DialogModes.Copy);
            }
            else if (sender == tscmiFolderDelete)
            {
               DeleteFolder(m_contextMenuTreeNode);
            }
            else if (sender == tscmiFolderRename)
            {
               BeginRename(m_contextMenuTreeNode);
            }
            else if (sender == tscmiEmptyDeletedItems)
            {
               EmptyRecycleBin(m_contextMenuTreeNode);
            }
         }
         catch (Exception ex)
         {
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
            if (rethrow) throw;
         }
      }

      #endregion //ContextMenu Methods

      #region Spill out private procedures

      /// <summary>
      /// Stop watching our designated folders.
      /// </summary>
      private void StopFileSystemWatcher()
      {
         // Walks the list backwards so RemoveAt(i) never shifts an entry not yet visited. Events
         // are switched off before the handlers are detached and the watcher disposed.
         if (m_fileSystemWatchers != null)
         {
            for (int i = m_fileSystemWatchers.Count - 1; i > -1; i--)
            {
               FileSystemWatcher fsw = m_fileSystemWatchers[i];
               fsw.EnableRaisingEvents = false;
               fsw.Created -= new FileSystemEventHandler(fsw_Created);
               fsw.Deleted -= new FileSystemEventHandler(fsw_Deleted);
               fsw.Renamed -= new RenamedEventHandler(fsw_Renamed);
               fsw.Dispose();
               fsw = null;
               m_fileSystemWatchers.RemoveAt(i);
            }
         }
      }


      /// <summary>
      /// Restarts watching from scratch: existing watchers are torn down first, so a restart never
      /// doubles the handlers. Seven top folders are watched for directory changes and the
      /// invalid-items folder for envelope files. The final Invoke runs
      /// updateInvalidFolderItemsCount on the tree's thread; called from that thread it runs in
      /// place.
      /// </summary>
      private void StartFileSystemWatcher()
      {
         StopFileSystemWatcher();
         m_fileSystemWatchers = new List<FileSystemWatcher>();

         // watch folder tree
         AddFileSystemWatcherForFolders(Preferences.ContactsFolder);
         AddFileSystemWatcherForFolders(Preferences.CustomTabsFolder);
         AddFileSystemWatcherForFolders(Preferences.DeletedItemsFolder);
         AddFileSystemWatcherForFolders(Preferences.DraftsFolder);
         AddFileSystemWatcherForFolders(Preferences.EnvelopesFolder);
         AddFileSystemWatcherForFolders(Preferences.TemplatesFolder);
         AddFileSystemWatcherForFolders(Preferences.SentItemsFolder);


         // watch file specific
         AddFileSystemWatcherForEnvelopes(Preferences.InvalidItemsFolder);


         tvNav.Invoke(new ThreadSafeReloadTreeView(updateInvalidFolderItemsCount));

      }

      /// <summary>
      /// Directory-only watcher: with NotifyFilter set to DirectoryName, only folders created,
      /// deleted or renamed anywhere below folder raise events. The FileSystemWatcher constructor
      /// throws ArgumentException when folder does not exist.
      /// </summary>
      private void AddFileSystemWatcherForFolders(string folder)
      {
         FileSystemWatcher fsw = new FileSystemWatcher(folder);
         fsw.IncludeSubdirectories = true;
         fsw.NotifyFilter = NotifyFilters.DirectoryName;
         fsw.Created += new FileSystemEventHandler(fsw_Created);
         fsw.Deleted += new FileSystemEventHandler(fsw_Deleted);
         fsw.Renamed += new RenamedEventHandler(fsw_Renamed);
         fsw.EnableRaisingEvents = true;
         m_fileSystemWatchers.Add(fsw);
      }
      /// <summary>
      /// File watcher for the invalid-items folder: the filter is an asterisk followed by
      /// EnvelopeDsxExtension, so only envelope file names raise events, and the default notify
      /// filter keeps creations, deletions and renames reported.
      /// </summary>
      private void AddFileSystemWatcherForEnvelopes(string folder)
      {
         FileSystemWatcher fsw = new FileSystemWatcher(folder);
         fsw.IncludeSubdirectories = true;
         fsw.Filter = string.Format("*{0}", DocuSignFile.EnvelopeDsxExtension);
         fsw.Created += new FileSystemEventHandler(fsw_Created);
         fsw.Deleted += new FileSystemEventHandler(fsw_Deleted);
         fsw.Renamed += new RenamedEventHandler(fsw_Renamed);
         fsw.EnableRaisingEvents = true;
         m_fileSystemWatchers.Add(fsw);
      }

      /// <summary>
      /// Watcher events arrive on worker threads, so tree changes go through tvNav.Invoke, and the
      /// IsHandleCreated check avoids invoking while the tree has no handle. A rename that passes
      /// the attribute test is handled as a folder added at the new path, which rebuilds the tree.
      /// </summary>
      void fsw_Renamed(object sender, RenamedEventArgs e)
      {
         try
         {
            if (tvNav != null && tvNav.IsHandleCreated)
            {
               FileInfo fi = new FileInfo(e.FullPath);
               if ((fi.Attributes | FileAttributes.Directory) == FileAttributes.Directory)
               {
                  tvNav.Invoke(new ThreadSafeAddDirectory(DirectoryAdded), new object[] { e.FullPath });
               }
            }
         }
         catch (Exception ex)
         {
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
            if (rethrow) throw;
         }
      }

      private void fsw_Created(object sender, FileSystemEventArgs e)
      {
         try
         {
            // Logs each creation event type at priority 2 with event id 9.
            Logger.Write(e.ChangeType.ToString(), LogCategories.Utility.ToString(), 2, 9);
            if (tvNav != null && tvNav.IsHandleCreated)
            {
               FileInfo fi = new FileInfo(e.FullPath);
               if ((fi.Attributes | FileAttributes.Directory) == FileAttributes.Directory)
               {
                  tvNav.Invoke(new ThreadSafeAddDirectory(DirectoryAdded), new object[] { e.FullPath });
               }
               // The invalid-items count is refreshed after every creation event, whichever
               // watcher raised it.
               tvNav.Invoke(new ThreadSafeReloadTreeView(updateInvalidFolderItemsCount));
            }
         }
         catch (Exception ex)
         {
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
            if (rethrow) throw;
         }
      }


      private void fsw_Deleted(object sender, FileSystemEventArgs e)
      {
         try
         {
            if (tvNav != null && tvNav.IsHandleCreated)
            {
               FileInfo fi = new FileInfo(e.FullPath);
               // A deleted path no longer exists, so fi.Exists is false and DirectoryRemoved runs
               // for file deletions too; it does nothing when no tree node has that directory.
               if (fi.Exists == false || (fi.Attributes | FileAttributes.Directory) == FileAttributes.Directory)
               {
                  // A null collection tells DirectoryRemoved to search the whole tree.
                  tvNav.Invoke(new ThreadSafeRemoveDirectory(DirectoryRemoved), new object[] { null, e.FullPath });
               }
               tvNav.Invoke(new ThreadSafeReloadTreeView(updateInvalidFolderItemsCount));
            }
         }
         catch (Exception ex)
         {
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
            if (rethrow) throw;
         }
      }

      /// <summary>
      /// Rebuilds the tree after a folder change and restores the selection by directory. It reads
      /// the selected node's tag, so a node must be selected. The tree is rebuilt without
      /// auto-selection; if the previous folder no longer has a node, drafts is selected instead,
      /// which reloads the envelope workspace.
      /// </summary>
      void DirectoryAdded(string dir)
      {
         string currentDirectory = string.Empty;
         if (tvNav.SelectedNode.Tag is NavigationTag)
         {
            NavigationTag nt = tvNav.SelectedNode.Tag as NavigationTag;
            currentDirectory = nt.directory;
         }

         LoadNavTree(false);

         if (string.IsNullOrEmpty(currentDirectory) == false)
         {
            // Look for it again.  If it doesn't exist, reselect the draft folder,
            // this will reload data and cause side effects.
            TreeNode newSelectionTreeNode = TreeUI.FindTreeNodeByDirectory(tvNav.Nodes, currentDirectory);
            if (newSelectionTreeNode != null)
            {
               tvNav.SelectedNode = newSelectionTreeNode;
            }
            else
            {
               tvNav.SelectedNode = m_draftsTreeNode;
            }
         }
      }

      /// <summary>
      /// Removes the node for dir without rebuilding the tree. When that node was the selected one,
      /// drafts is selected afterwards so the workspace does not stay on a removed folder.
      /// </summary>
      void DirectoryRemoved(TreeNodeCollection nodes, string dir)
      {
         if (nodes == null)
         {
            nodes = tvNav.Nodes;
         }
         TreeNode tn = TreeUI.FindTreeNodeByDirectory(nodes, dir);
         if (tn != null)
         {
            if (!ReferenceEquals(tn, tvNav.SelectedNode))
            {
               tn.Remove();
            }
            else
            {
               tn.Remove();
               tvNav.SelectedNode = m_draftsTreeNode;
            }
         }
      }

      /// <summary>
      /// Writes the number of files in the invalid-items folder into that node's label: three files
      /// give the resource label followed by (3), and zero files or a missing folder give the bare
      /// label. Errors are logged rather than rethrown, since this runs from watcher callbacks and
      /// startup.
      /// </summary>
      void updateInvalidFolderItemsCount()
      {
         try
         {
            if (this.IsHandleCreated)
            {
               DirectoryInfo invalidItemsDir = new DirectoryInfo(Preferences.InvalidItemsFolder);

               int filesCount = 0;
               if (invalidItemsDir.Exists)
               {
                  filesCount = invalidItemsDir.GetFiles().Length;
               }
               if (filesCount > 0)
               {
                  m_invalidItemsTreeNode.Text = string.Format("{0} ({1})", Resources.NavTreeInvalidItems, filesCount);
               }
               else
               {
                  m_invalidItemsTreeNode.Text = Resources.NavTreeInvalidItems;
               }
            }
         }
         catch (Exception ex)
         {
            Logger.Write("Error updating invalid folder items count: " + ex.ToString(), "Utility", 2);
         }
      }
      #endregion //Spill out private procedures

      #region other spill out functions

      /// <summary>
      /// Only nodes carrying a NavigationTag can receive a new folder; the dialog gets the tree and
      /// the parent directory.
      /// </summary>
      private void CreateNewFolder(TreeNode node)
      {
         // Bail out if the user has not selected a valid folder.
         if (node == null || node.Tag is NavigationTag == false) return;

         NavigationTag nt = node.Tag as NavigationTag;
         NewFolderDialog dialog = new NewFolderDialog(tvNav, nt.directory);
         dialog.ShowDialog(this);
      }

      /// <summary>
      /// Watchers are stopped for the whole dialog so the copy or move does not trigger rebuilds
      /// from folder events. After OK only the affected root's folders are reloaded and the node
      /// for nt.directory is selected when found. The finally restarts all watchers on every path,
      /// cancel included.
      /// </summary>
      private void CopyOrMoveFolder(TreeNode node, MoveFolderDialog.DialogModes mode)
      {
         // Bail out if the user has not selected a valid folder.
         if (node == null || node.Tag is NavigationTag == false) return;

         try
         {
            StopFileSystemWatcher();

            NavigationTag nt = node.Tag as NavigationTag;

            // Envelope, template and custom-tab tags map to a root node; other workspace types
            // give null.
            TreeNode rootNode = GetRootNodeFromNavigationTag(nt);
            MoveFolderDialog dialog = new MoveFolderDialog(tvNav, rootNode, nt.directory, mode);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
               try
               {
                  tvNav.BeginUpdate();
                  TreeUI.LoadNavTreeNodeFolders(rootNode);
                  tvNav.ExpandAll();
                  //get and highlight the new added directory
                  TreeNode treeNode = TreeUI.FindTreeNodeByDirectory(rootNode.Nodes, nt.directory);
                  if (treeNode != null)
                  {
                     tvNav.SelectedNode = treeNode;
                     tvNav.SelectedNode.EnsureVisible();
                  }
               }
               finally
               {
                  tvNav.EndUpdate();
               }
            }
         }
         finally
         {
            StartFileSystemWatcher();
         }
      }

      /// <summary>
      /// Maps a file to the root tree node for its kind by extension, compared ignoring case:
      /// envelope files go to the Envelopes node (drafts' parent), template files to templates,
      /// contact files to contacts, tab files to the form-field library. Any other extension gives
      /// null. MoveToFolder and CopyToFolder receive this method as a delegate.
      /// </summary>
      TreeNode GetRootTreeNode(string filename)
      {
         FileInfo fi = new FileInfo(filename);

         if (String.Equals(fi.Extension, DocuSignFile.EnvelopeDsxExtension, StringComparison.InvariantCultureIgnoreCase))
         {
            return m_draftsTreeNode.Parent;
         }
         if (String.Equals(fi.Extension, DocuSignFile.TemplateDpdExtension, StringComparison.InvariantCultureIgnoreCase))
         {
            return m_templatesTreeNode;
         }
         if (String.Equals(fi.Extension, DocuSignFile.ContactVcfExtension, StringComparison.InvariantCultureIgnoreCase))
         {
            return m_contactsTreeNode;
         }
         if (String.Equals(fi.Extension, DocuSignFile.TabDctExtension, StringComparison.InvariantCultureIgnoreCase))
         {
            return m_formFieldTabsTreeNode;
         }

         return null;
      }

      private TreeNode GetRootNodeFromNavigationTag(NavigationTag nt)
      {
         TreeNode rootNode = null;

         if (nt.workspace == NavigationTag.WorkspaceType.Envelope)
         {
            rootNode = m_draftsTreeNode.Parent;
         }
         else if (nt.workspace == NavigationTag.WorkspaceType.Template)
         {
            rootNode = m_templatesTreeNode;
         }
         else if (nt.workspace == NavigationTag.WorkspaceType.CustomTab)
         {
            rootNode = m_formFieldTabsTreeNode;
         }
         return rootNode;
      }


      /// <summary>
      /// Puts the node's text into the warning, and on Yes hands the node's folder to
      /// DeleteItemsDialog; nodes without a NavigationTag are ignored.
      /// </summary>
      private void EmptyRecycleBin(TreeNode node)
      {
         // Bail out if the user has not selected a valid folder.
         if (node != null && node.Tag is NavigationTag)
         {
            DialogResult rc = MessageBox.Show(this, string.Format(Resources.EmptyRecycleBinWarning, node.Text), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (rc == DialogResult.Yes)
            {
               NavigationTag nt = node.Tag as NavigationTag;
               DeleteItemsDialog dialog = new DeleteItemsDialog(nt.directory);
               dialog.ShowDialog();
            }
         }
      }

      /// <summary>
      /// Turns on label editing for the tree and starts editing node, which must not be null;
      /// tvNav_AfterLabelEdit validates the result and switches editing off again.
      /// </summary>
      private void BeginRename(TreeNode node)
      {
         tvNav.LabelEdit = true;
         node.BeginEdit();
      }


      /// <summary>
      /// Maps a workspace type to its manager control; types without a case, such as None, give
      /// null.
      /// </summary>
      private IWorkspaceControl GetWorkspaceControlFromNavigationTag(NavigationTag nt)
      {
         IWorkspaceControl workspaceControl = null;

         switch (nt.workspace)
         {
            case NavigationTag.WorkspaceType.Contact:
               workspaceControl = contactManager1;
               break;
            case NavigationTag.WorkspaceType.CustomTab:
               workspaceControl = customTabManager1;
               break;
            case NavigationTag.WorkspaceType.Envelope:
               workspaceControl = envelopeManager1;
               break;
            case NavigationTag.WorkspaceType.Template:
               workspaceControl = templateManager1;
               break;
            case NavigationTag.WorkspaceType.DeletedItems:
               workspaceControl = deletedItemsManager;
               break;
            case NavigationTag.WorkspaceType.Console:
               workspaceControl = console1;
               break;
         }

         return workspaceControl;
      }

      /// <summary>
      /// Deletes a folder by moving its files into the deleted-items folder, then removing the
      /// folder if nothing is left. Subfolders are not moved, so a folder with subfolders remains
      /// and a message explains why. The manager's file watching is stopped first and is not
      /// restarted in this method.
      /// </summary>
      private void DeleteFolder(TreeNode node)
      {
         // Bail out if the user has not selected a valid folder.
         // Move contents to Recycle bin (if enabled).
         if (node != null && node.Tag is NavigationTag)
         {
            DialogResult rc = MessageBox.Show(this, string.Format(Resources.DeleteFolderWarning, node.Text), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (rc == DialogResult.Yes)
            {
               NavigationTag nt = node.Tag as NavigationTag;

               IWorkspaceControl workspaceControl = GetWorkspaceControlFromNavigationTag(nt);

               workspaceControl.StopWatchingFiles();

               string recycleBinFolder = Preferences.DeletedItemsFolder;

               // A configured but missing deleted-items folder is created; with no folder
               // configured, the files are deleted outright below.
               if (String.IsNullOrEmpty(recycleBinFolder) == false)
               {
                  DirectoryInfo di = new DirectoryInfo(recycleBinFolder);

                  //try to create the recycle bin directory if it doesn't exist
                  if (di.Exists == false)
                  {
                     di.Create();
                  }
               }

               // Move all files from folder to recycle bin.

               string[] files = Directory.GetFiles(nt.directory);

               foreach (string filename in files)
               {
                  FileInfo fi = new FileInfo(filename);
                  if (string.IsNullOrEmpty(recycleBinFolder))
                  {
                     // Cannot move items (because there is no recycle bin).
                     fi.Delete();
                     continue;
                  }

                  string newFilename = Path.Combine(recycleBinFolder, fi.Name);
                  int index = 1;
                  // Name clashes get a numeric suffix before the extension: with a.txt taken, the
                  // file becomes a_1.txt, then a_2.txt, and so on.
                  while (File.Exists(newFilename))
                  {
                     string tempName = fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length) + "_" + index.ToString() + fi.Extension;
                     newFilename = Path.Combine(recycleBinFolder, tempName);
                     index += 1;
                  }
                  fi.MoveTo(newFilename);
               }

               DirectoryInfo di2 = new DirectoryInfo(nt.directory);

               // Only a folder left with no files and no subfolders is removed.
               if ((di2.GetFiles().Length == 0) && (di2.GetDirectories().Length == 0))
                  di2.Delete();
               else
                  ValidationErrorDialog.ShowValidationMessage(this, "The folder cannot be deleted because it contains files or sub-directories.");
            }

         }
      }
      #endregion //Context menu handler methods

      #region Envelope Sending & Receiving from DocuSign Web Services API

      /// <summary>
      /// Fires on the designer timer every 60000 ms. With valid credentials it wakes the sender;
      /// otherwise it raises a credentials error, except while the sign-up link is visible, which
      /// is while the account or user id is empty.
      /// </summary>
      private void sendingTimer_Tick(object sender, EventArgs e)
      {
         // Attempt sending if we have credentials.
         if (Preferences.ApiCredentialsValid)
         {
            this.SendAsync();
         }
         else
         {
            if (!linkLabelSignUpNow.Visible)
            {
               Tagger.SetCredentialsError(null);
            }
         }
      }

      // Tells the sending thread it's time to send
      public void SendAsync()
      {
         // Setting the event ends the worker's WaitOne early so the outbox is scanned at once; the
         // IsBusy check starts the worker again when its loop has ended, for example after
         // credentials became invalid.
         DocuSignFile.SendingEvent.Set();
         if (!sendingBackgroundWorker.IsBusy)
            sendingBackgroundWorker.RunWorkerAsync();
      }

      /// <summary>
      /// Copies the API account and user ids out of Preferences. Both must be non-empty, and with
      /// MustBeGuids both must parse as a Guid; on failure the outs are set to empty strings and
      /// false is returned.
      /// </summary>
      static bool GetCredentials(out string apiAccountId, out string apiUserId)
      {

         if (String.IsNullOrEmpty(Preferences.ApiAccountId) || String.IsNullOrEmpty(Preferences.ApiUserId))
         {
            apiAccountId = "";
            apiUserId = "";
            return false;
         }

         if (Preferences.MustBeGuids)
         {
            try
            {
               new Guid(Preferences.ApiAccountId);
               new Guid(Preferences.ApiUserId);
            }
            catch (FormatException)
            {
               apiAccountId = "";
               apiUserId = "";
               return false;
            }
         }

         apiAccountId = Preferences.ApiAccountId;
         apiUserId = Preferences.ApiUserId;


         return true;
      }

      /// <summary>
      /// This method sends a file synchronosuly.  It is called in a thread by invoking the
      /// SendAsync() method (i.e. signaling the event that the thread waits on).
      /// </summary>
      private void SendingThreadProc(object sender, DoWorkEventArgs e)
      {
         // Worker loop that sends outbox envelopes. Each pass reports NotPerformed, tries every
         // envelope file found, reports the last status and waits on SendingEvent for up to
         // SENDING_WAIT ms. Missing or invalid credentials skip sending and report
         // NoApiCredentials. The loop ends when cancellation is requested or credentials become
         // invalid, and SendAsync starts it again.
         try
         {
            BackgroundWorker bw = (BackgroundWorker)sender;
            do
            {
               string apiAccountId;
               string apiUserId;

               if (!GetCredentials(out apiAccountId, out apiUserId) || !Preferences.ApiCredentialsValid)
               {
                  bw.ReportProgress(0, new Envelope.WebCallStatus(Envelope.WebCallStatusEnum.NoApiCredentials));
               }
               else
               {

                  Envelope.WebCallStatus envelopeStatus = new Envelope.WebCallStatus(Envelope.WebCallStatusEnum.NotPerformed);
                  bw.ReportProgress(0, envelopeStatus);

                  // Give enough time to the file system to finish whatever it needs to do
                  if (Directory.GetLastWriteTime(Preferences.OutboxFolder).AddSeconds(1) > DateTime.Now)
                  {
                     // If the outbox changed within the last second, the pass waits one second
                     // before listing files; a write half a second ago delays the scan.
                     Thread.Sleep(1000);
                  }

                  string[] filenames = Directory.GetFiles(Preferences.OutboxFolder, String.Format("*{0}", DocuSignFile.EnvelopeDsxExtension));
                  if (filenames.Length > 0)
                  {
                     foreach (string filename in filenames)
                     {
                        string fullName = Path.Combine(Preferences.OutboxFolder, filename);

                        // Waits for the file to become free before it is parsed; both numbers are
                        // passed straight to DocuSignFile.
                        DocuSignFile.WaitForFileToBecomeAvailable(fullName, 3.0f, 6.0f);

                        FileInfo fi = new FileInfo(fullName);

                        Envelope envelope = NewEnvelope(fi);
                        // Files that fail to parse give null and are skipped, and envelopes with a
                        // bulk recipient are left in the outbox untouched.
                        if (envelope != null)
                        {
                           if (!envelope.ContainsBulkRecipient)
                           {
                              envelope.LoadPdfBytes();
                              Tab.PlaceAllAnchoredTabs(envelope);

                              Envelope.UserInfo userInfo = new Envelope.UserInfo(apiUserId,
                                                                                  Preferences.ApiPassword,
                                                                                  apiAccountId,
                                                                                  null,
                                                                                  null);

                              // The PDF bytes are loaded and anchored tabs placed before the
                              // envelope is sent.
                              envelopeStatus = envelope.SendToDocuSignApi(userInfo);

                              // For outbox files a, b and c where b reports Offline, c waits for
                              // the next pass; a failure flagged for the invalid folder lets the
                              // loop go on to the next file.
                              if ((envelopeStatus.Status == Envelope.WebCallStatusEnum.Offline)
                                  || ((envelopeStatus.Ok == false)
                                      && (envelopeStatus.MoveEnvelopeToInvalidFolder == false)))
                              {
                                 // This is not a per-envelope error
                                 // so don't consider any other envelopes
                                 // in the outbox and we just take a break
                                 break;
                              }
                           }
                        }
                     }
                  }
                  else
                  {
                     envelopeStatus = new Envelope.WebCallStatus(Envelope.WebCallStatusEnum.OutboxEmpty);
                  }
                  // Only the status of the last envelope attempted is reported for the pass.
                  bw.ReportProgress(0, envelopeStatus);
               }
               // WaitOne returns after SENDING_WAIT ms or as soon as SendAsync sets the event.
               DocuSignFile.SendingEvent.WaitOne(SENDING_WAIT, false);
            }
            while (!bw.CancellationPending && Preferences.ApiCredentialsValid);
         }
         catch (IOException ioex)
         {
            // IO and access errors end the loop and put their message on the status label.
            sendingStatusLabel.Text = string.Format(Resources.SendingStatus_IOException, ioex.Message);
         }
         catch (System.UnauthorizedAccessException uex)
         {
            sendingStatusLabel.Text = string.Format(Resources.SendingStatus_IOException, uex.Message);
         }
         catch (System.Exception ex)
         {
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
            if (rethrow) throw;
         }
      }

      /// <summary>
      /// Any exception from the Envelope constructor gives null, so one unreadable file does not
      /// stop the pass.
      /// </summary>
      static Envelope NewEnvelope(FileInfo fi)
      {
         try
         {
            return new Envelope(fi);
         }
         catch
         {
            return null;
         }
      }

      /// <summary>
      /// Runs on the UI thread for each ReportProgress call and maps the status to the status label
      /// text and icon. Account-related statuses also raise a credentials error and Ok clears it.
      /// Unlisted statuses show an invalid-envelope text when flagged for the invalid folder,
      /// otherwise a general error that also raises the credentials error.
      /// </summary>
      private void UpdatesFromSending(object sender, ProgressChangedEventArgs e)
      {
         Envelope.WebCallStatus envelopeStatus = (Envelope.WebCallStatus)e.UserState;
         switch (envelopeStatus.Status)
         {
            case Envelope.WebCallStatusEnum.NoApiCredentials:
               sendingStatusLabel.Text = Resources.SendingStatus_NoCredentials;
               sendingStatusImage.Image = Resources.IMG_SendError;
               break;
            case Envelope.WebCallStatusEnum.BadApiCredentials:
               sendingStatusLabel.Text = Resources.SendingStatus_Exception;
               sendingStatusImage.Image = Resources.IMG_SendError;
               Tagger.SetCredentialsError(sendingStatusLabel.Text);
               break;
            case Envelope.WebCallStatusEnum.MalformedRequest:
               sendingStatusLabel.Text = Resources.SendingStatus_InvalidEnvelope;
               sendingStatusImage.Image = Resources.IMG_SendError;
               break;
            case Envelope.WebCallStatusEnum.Account_Has_Been_Suspended:
               sendingStatusLabel.Text = Resources.SendingStatus_SuspendedAccount;
               sendingStatusImage.Image = Resources.IMG_SendError;
               Tagger.SetCredentialsError(sendingStatusLabel.Text);
               break;
            case Envelope.WebCallStatusEnum.Account_Lacks_Pricing_Plan:
               sendingStatusLabel.Text = Resources.SendingStatus_AccountLackPricingPlan;
               sendingStatusImage.Image = Resources.IMG_SendError;
               Tagger.SetCredentialsError(sendingStatusLabel.Text);
               break;
            case Envelope.WebCallStatusEnum.Ok:
               Tagger.UnsetCredentialsError();
               sendingStatusLabel.Text = Resources.SendingStatus_OK;
               sendingStatusImage.Image = null;
               break;
            case Envelope.WebCallStatusEnum.Cancelled:
               sendingStatusLabel.Text = Resources.SendingStatus_Cancelled;
               sendingStatusImage.Image = Resources.IMG_SendError;
               break;
            case Envelope.WebCallStatusEnum.Offline:
               sendingStatusLabel.Text = Resources.SendingStatus_Offline;
               sendingStatusImage.Image = Resources.IMG_SendWarning;
               break;
            case Envelope.WebCallStatusEnum.NotPerformed:
               sendingStatusImage.Image = Resources.IMG_SendReceive;
               sendingStatusLabel.Text = Resources.SendingStatus_Sending;
               break;
            case Envelope.WebCallStatusEnum.BadTabLabel:
               sendingStatusLabel.Text = Resources.SendingStatus_BadTabLabel;
               sendingStatusImage.Image = Resources.IMG_SendError;
               break;
            case Envelope.WebCallStatusEnum.OutboxEmpty:
               sendingStatusLabel.Text = string.Empty;
               sendingStatusImage.Image = null;
               break;
            default:
               if (envelopeStatus.MoveEnvelopeToInvalidFolder)
               {
                  sendingStatusLabel.Text = Resources.SendingStatus_InvalidEnvelope;
               }
               else
               {
                  sendingStatusLabel.Text = Resources.SendingStatus_Exception;
                  Tagger.SetCredentialsError(sendingStatusLabel.Text);
               }
               sendingStatusImage.Image = Resources.IMG_SendError;
               break;
         }
         // A non-empty detail message is combined with the label text through
         // SendingStatus_Details, unless it already equals that text.
         if (!string.IsNullOrEmpty(envelopeStatus.Message))
         {
            if (!String.Equals(sendingStatusLabel.Text, envelopeStatus.Message))
               sendingStatusLabel.Text = string.Format(Resources.SendingStatus_Details, sendingStatusLabel.Text, envelopeStatus.Message);
         }
      }

      #endregion //Envelope Sending & Receiving from DocuSign Web Services API

      #region Command Line Handling

      /// <summary>
      /// Handles file arguments from this launch or from another launch broadcast to this process.
      /// Arguments without an extension or naming a missing file are skipped; the rest are
      /// dispatched by trimmed, lower-cased extension, and unknown extensions are ignored.
      /// </summary>
      private void ProcessCommandLine(string[] args)
      {
         Logger.Write("In DocuSignPro.ProcessCommandLine", LogCategories.Utility.ToString(), 3);

         // Handle files passed in on the command line
         if (args.Length > 0)
         {
            foreach (string filename in args)
            {
               if (System.IO.Path.HasExtension(filename))
               {
                  FileInfo fi = new FileInfo(filename);
                  if (fi.Exists == false)
                     continue;

                  string extension = System.IO.Path.GetExtension(filename).Trim().ToLower();
                  switch (extension)
                  {
                     case DocuSignPDF.Extension:
                        // While another handler holds priority, processing stops for all remaining
                        // arguments, not only this PDF.
                        if (CommandLineBroadcast.Instance.PriorityTaken)
                        {
                           // skip this pdf and return, something big (like a merge operation)
                           // is being handled in our process with higher priority
                           return;
                        }
                        else
                        {
                           ProcessPdf(fi, false);
                        }
                        break;
                     case CommandLineBroadcast.PdfHandOffExtension:
                        //Msg from a previous instance that could not fit all the pdfs in the cmd line
                        //add it and remove the file , if not take the higher priority and return;
                        if (!CommandLineBroadcast.Instance.PriorityTaken)
                        {
                           // A hand-off file is processed with usePDFTitle set and deleted
                           // afterwards; if priority is taken it stays on disk and processing
                           // stops.
                           ProcessPdf(fi, true);
                           File.Delete(filename);
                        }
                        else
                        {
                           return;
                        }

                        break;
                     case DocuSignFile.TemplateDpdExtension:
                        ProcessTemplate(fi);
                        break;
                     // Create template from .dto
                     case DocuSignFile.TemplateDtoExtension:
                        ProcessTemplate(fi);
                        break;
                     case DocuSignFile.EnvelopeDsxExtension:
                        ProcessEnvelope(fi);
                        break;
                     case DocuSignFile.TabDctExtension:
                        ProcessCustomTab(fi);
                        break;
                  }

               }
            }
         }

      }

      /// <summary>
      /// The user can left-click on a PDF and choose the 'open with DocuSign' menu command.  This results in
      /// the opened PDF being placed in a NEW envelope.  There is no way to configure against this behavior or to
      /// run "normally" and have PDFs appended to the top of sent envelope.  If you don't like this behavior, disassociate
      /// the DocusignPro.exe program from .pdf files in explorer and then use the normal windows association.
      /// </summary>
      private void ProcessPdf(FileInfo fi, bool usePDFTitle)
      {
         // Creates a new envelope from the PDF in the envelope manager; usePDFTitle is true only
         // for hand-off files.
         envelopeManager1.NewItem(fi, usePDFTitle);
      }

      private void ProcessEnvelope(FileInfo fi)
      {
         // Opens the envelope in a modeless editor, passing EnvelopeWindowClosed as its close
         // callback.
         Envelope envelope = new Envelope(fi);
         EnvelopeEditor editor = new EnvelopeEditor(envelope, this.EnvelopeWindowClosed);
         editor.Show();
         editor.BringToFront();
      }

      /// <summary>
      /// Open a template (.dpd or .dto) and place it in the envelope editor.
      /// </summary>
      private void ProcessTemplate(FileInfo fi)
      {
         // Both template extensions open through the same Template constructor and editor.
         Template template = new Template(fi);
         EnvelopeEditor editor = new EnvelopeEditor(template, this.EnvelopeWindowClosed);
         editor.Show();
         editor.BringToFront();
      }

      // Method thats invoked when the document editor should be removed from the MDI parent's window list.
      public void EnvelopeWindowClosed(Object envelopeTemplate)
      {
         // Issues with window list where we previously used this variation of window close processing that caused the
         // envelope/template form to become incorrectly added to the active window list
      }

      /// <summary>
      /// Opens the custom tab and prompts the user to save.
      /// </summary>
      private static void ProcessCustomTab(FileInfo fi)
      {
         // The tab is written back to disk only when the properties dialog returns OK.
         CustomTab customTab = new CustomTab(fi);
         TabPropertiesDialog dialog = new TabPropertiesDialog(customTab.Tab, false);

         if (dialog.ShowDialog() == DialogResult.OK)
         {
            // Save to disk.
            customTab.SaveToDisk();
         }
      }

      #endregion //Command Line Handling

      #region CommandLine Broadcast Handling

      /// <summary>
      /// This method can be invoked on a random thread of execution.  It uses .Invoke()
      /// so that StartProcessCommandLine() executes on the UI thread.
      /// </summary>
      void OnCommandLine(object sender, CommandLineEventArgs e)
      {
         // Handle when this callback originates on a different THREAD other than the WinForm UI.
         // This issue arises when attempting to constantly interact with MDIWindows Forms.
         // A call to Invoke or BeginInvoke is required, as demonstrated below.
         if (InvokeRequired == true)
         {
            // Off the UI thread, the handler calls itself again through Invoke and returns; Invoke
            // blocks the broadcasting thread until processing finishes.
            Logger.Write("Got a call on a different thread, need to call Invoke of OnCommandLine", LogCategories.Utility.ToString(), 2);
            Invoke(new CommandLinePassedEventHandler(OnCommandLine), new object[] { sender, e });
            return;
         }


         Logger.Write("Got a call on a different thread, need to call Invoke of OnCommandLine", LogCategories.Utility.ToString(), 2);
         ProcessCommandLine(e.CommandLine);
      }
      #endregion //CommandLine Broadcast Handling

      /// <summary>
      /// Checks the web templates and acount settings 
      /// and syncronize them (if all the perconditions are meat) in the backgrownd
      /// </summary>
      private void CheckAccountAndSyncWebTemplatesAsync()
      {
         // Restarts the account check. A running worker is asked to cancel and given 500 ms; if it
         // is still busy, no new run starts. Handlers are removed and added again before each run
         // so each event has exactly one subscription however often this is called.
         try
         {
            if (accountAndWebTemplatesCheckBackgroundWorker.IsBusy)
            {
               accountAndWebTemplatesCheckBackgroundWorker.CancelAsync();
               Thread.Sleep(500);
            }
         }
         catch
         {
            //We should never be in this block
         }
         if (!accountAndWebTemplatesCheckBackgroundWorker.IsBusy)
         {
            // Removing a handler that was never added has no effect, so the first call, with
            // nothing attached yet, also works.
            accountAndWebTemplatesCheckBackgroundWorker.DoWork -= new DoWorkEventHandler(accountAndWebTemplatesCheckBackgroundWorker_DoWork);
            accountAndWebTemplatesCheckBackgroundWorker.ProgressChanged -= new ProgressChangedEventHandler(accountAndWebTemplatesCheckBackgroundWorker_ProgressChanged);
            accountAndWebTemplatesCheckBackgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(accountAndWebTemplatesCheckBackgroundWorker_RunWorkerCompleted);
            accountAndWebTemplatesCheckBackgroundWorker.DoWork += new DoWorkEventHandler(accountAndWebTemplatesCheckBackgroundWorker_DoWork);
            accountAndWebTemplatesCheckBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(accountAndWebTemplatesCheckBackgroundWorker_ProgressChanged);
            accountAndWebTemplatesCheckBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(accountAndWebTemplatesCheckBackgroundWorker_RunWorkerCompleted);
            accountAndWebTemplatesCheckBackgroundWorker.RunWorkerAsync();
         }
      }

      /// <summary>
      /// Runs on the UI thread when the account check ends. An error is logged at priority 1 and
      /// shown on the status label; a FormatException whose message starts with Input offers a help
      /// page and, on OK, opens it and closes the main window. Any other error shows
      /// BraroRia_AccountCheckError. Without an error the web-templates node is shown or hidden to
      /// match the permission.
      /// </summary>
      private void accountAndWebTemplatesCheckBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         if (e.Error != null)
         {
            Logger.Write(e.Error.ToString(), LogCategories.UI.ToString(), 1);
            sendingStatusLabel.Text = e.Error.Message;
            if (e.Error is FormatException)
            {
               if (e.Error.Message.StartsWith("Input", StringComparison.InvariantCultureIgnoreCase))
               {
                  if (DialogResult.OK == MessageBox.Show(Resources.BraroRia_AccountCheckRegionalSettingsError, Application.ProductName, MessageBoxButtons.OKCancel))
                  {
                     Process.Start(Resources.BraroRia_AccountCheckRegionalSettingsErrorKB);
                     Close();
                  }
               }
               else
               {
                  MessageBox.Show(string.Format(Resources.BraroRia_AccountCheckError, e.Error.Message), Application.ProductName);
               }
            }
            else
            {
               MessageBox.Show(string.Format(Resources.BraroRia_AccountCheckError, e.Error.Message), Application.ProductName);
            }
         }
         else
         {
            showHideWebTemplatesTreeNode();
         }

      }

      /// <summary>
      /// show/hides to webtemplates treenode depending on the Server templates preference
      /// </summary>
      private void showHideWebTemplatesTreeNode()
      {
         //Work with templates tree
         if (Preferences.ServerSideTemplatesPermission == ServerSideTemplatesPermissionType.WillNotStore)
         {
            //hide the sidenote, if exists
            if (m_templatesTreeNode.Nodes.Contains(m_templatesServerSideTreeNode))
            {
               // Detaches or re-attaches the same m_templatesServerSideTreeNode object; the
               // Contains checks keep a single copy, and re-adding appends it after any other
               // template children.
               m_templatesTreeNode.Nodes.Remove(m_templatesServerSideTreeNode);
            }
         }
         else
         {
            //show the sidenote, if not exist
            if (!m_templatesTreeNode.Nodes.Contains(m_templatesServerSideTreeNode))
            {
               //Insert in the same possition as in the Navigation Node Tree Structure
               m_templatesTreeNode.Nodes.Add(m_templatesServerSideTreeNode);
            }
         }
      }

      /// <summary>
      /// Shows the worker's progress text on the status label.
      /// </summary>
      private void accountAndWebTemplatesCheckBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         sendingStatusLabel.Text = e.UserState.ToString();
      }

      /// <summary>
      /// Runs on a worker thread: reports the account-check text, checks the account with the
      /// stored credentials, then reports the returned message. Valid clears the credentials error
      /// and Invalid marks credentials invalid; any other result changes neither. Templates are
      /// synced only when the result is Valid, the machine is online, a password is stored and
      /// credentials are still valid.
      /// </summary>
      private void accountAndWebTemplatesCheckBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
      {
         BackgroundWorker bw = sender as BackgroundWorker;
         bw.ReportProgress(1, Resources.BraroRia_AccountCheck);
         string message;
         AccountSettings.AccountCheckResult result = AccountSettings.CheckAccountAndUpdateLocalSettings(Preferences.UserEmail, Preferences.ApiUserId, Preferences.ApiPassword, Preferences.ApiAccountId, out message);
         if (result == AccountSettings.AccountCheckResult.Valid)
         {
            Tagger.UnsetCredentialsError();
         }
         else if (result == AccountSettings.AccountCheckResult.Invalid)
         {
            Preferences.ApiCredentialsValid = false;
         }
         bw.ReportProgress(100, message);
         //Sync templates
         if (result == AccountSettings.AccountCheckResult.Valid &&
             AutoWebProxy.IsNetConnectOnline && !string.IsNullOrEmpty(Preferences.ApiPassword) && Preferences.ApiCredentialsValid)
         {
            syncWebTemplates();
         }
      }


      /// <summary>
      /// Initialize the update process in the background
      /// </summary>
      private void autoUpdateWorker_DoWork(object sender, DoWorkEventArgs e)
      {
         // Update check on a worker thread: removes the old config file if present (errors
         // ignored), creates the updater once and reuses it, refreshes from the web and saves. An
         // exception is stored in e.Result so the completion handler treats the check as failed;
         // if the Internal policy asks to rethrow, the worker ends with that exception instead.
         try
         {
            // Clean up deprecated config file
            if (File.Exists(Preferences.AutoUpdateConfigPathOld))
            {
               try
               {
                  File.Delete(Preferences.AutoUpdateConfigPathOld);
               }
               catch (System.Exception)
               {
               }
            }

            if (m_autoUpdater == null)
            {
               m_autoUpdater = new AutoUpdater(Preferences.AutoUpdateConfigPath);
               if (m_autoUpdater == null) return;
            }
            m_autoUpdater.UpdateFromTheWeb();
            if (!m_autoUpdater.SaveToDisk())
            {
               Logger.Write("Failed to save the config file", LogCategories.Utility.ToString(), 2);
            }
         }
         catch (Exception ex)
         {
            // e.Error was not being set, no error reported
            e.Result = ex;

            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Internal");
            if (rethrow) throw;
         }
      }

      /// <summary>
      /// Reports the check on the UI thread. A blocked version shows AutoUpdateForm at once and
      /// returns before the user-triggered handling. Otherwise the label shows a failed check, an
      /// available update or up to date, and a user-started check also shows the form, marked
      /// offline when the check failed, and clears the flag.
      /// </summary>
      private void autoUpdateWorker_RunWorkerCompleted(object sender,
                                                   RunWorkerCompletedEventArgs e)
      {
         updateProgressBar.Visible = false;
         // No updater exists when the work failed before creating it; that case is shown as up to
         // date.
         if (m_autoUpdater == null)
         {
            updateStatusLabel.Text = Resources.AutoUpdate_UpToDate;
            return;
         }

         if (m_autoUpdater.IsVersionBlocked)
         {
            updateStatusLabel.Text = Resources.AutoUpdate_CriticalUpdate;
            AutoUpdateForm autoUpdateForm = new AutoUpdateForm(m_autoUpdater);
            autoUpdateForm.ShowDialog(this);
            return;
         }

         if ((e.Result != null) && (e.Result is Exception))
         {
            updateStatusLabel.Text = Resources.AutoUpdate_CantCheckForUpdates;
         }
         else
         {
            if (m_autoUpdater.IsVersionUpdated)
            {
               updateStatusLabel.Text = Resources.AutoUpdate_UpdateIsAvailable;
            }
            else
            {
               updateStatusLabel.Text = Resources.AutoUpdate_UpToDate;
            }
         }

         if (m_autoUpdateTriggeredByUser)
         {
            AutoUpdateForm autoUpdateForm = new AutoUpdateForm(m_autoUpdater);
            autoUpdateForm.Offline = ((e.Result != null) && (e.Result is Exception));
            autoUpdateForm.ShowDialog(this);

            m_autoUpdateTriggeredByUser = false;
         }
      }

      private void updateStatusLabel_DoubleClick(object sender, EventArgs e)
      {
         CheckForUpdates(true);
      }

      private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
      {
         CheckForUpdates(true);
      }

      /// <summary>
      /// Performs an version check
      /// </summary>
      /// <param name="triggeredByUser">Indicates whether the user launched the functtion directly
      ///                               or it was launched automaticaly by the system</param>
      private void CheckForUpdates(bool triggeredByUser)
      {
         // The flag is set even when a check is already running, so a user request during an
         // automatic check still gets the form when that check completes.
         m_autoUpdateTriggeredByUser = triggeredByUser;
         if (!autoUpdateWorker.IsBusy)
         {
            updateProgressBar.Visible = true;
            updateStatusLabel.Text = Resources.AutoUpdate_Checking;
            autoUpdateWorker.RunWorkerAsync();
         }
      }


      /// <summary>
      /// Loads the global contact list from the contacts folder, then turns sent envelopes into
      /// contacts, starting after LastEnvelopeProcessed. The time reached is saved after each
      /// ProcessNext, so a restart resumes there. Errors in one step go to the Internal policy and
      /// the loop continues unless it rethrows; each step is followed by a five-second sleep.
      /// </summary>
      private void envelopePostProcessingWorker_DoWork(object sender, DoWorkEventArgs e)
      {
         try
         {
            Contact.GlobalContactList.LoadData(Preferences.ContactsFolder, "*.vcf");

            ContactCreator contactCreator = new ContactCreator(Preferences.SentItemsFolder, Contact.GlobalContactList, Preferences.LastEnvelopeProcessed);

            do
            {
               try
               {
                  contactCreator.ProcessNext();
                  Preferences.LastEnvelopeProcessed = contactCreator.LastProcessedTime;
               }
               catch (Exception ex)
               {
                  bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Internal");
                  if (rethrow) throw;
               }
               Thread.Sleep(POST_PROCESSING_WAIT);
            }
            while (!envelopePostProcessingWorker.CancellationPending);
         }
         catch (Exception ex)
         {
            bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Internal");
            if (rethrow) throw;
         }
      }

      private void DocuSignPro_Shown(object sender, EventArgs e)
      {
         // Do this on first show.
         ProcessCommandLine(m_commandLine);
         // Command-line files are handled after the window first shows; the empty array makes any
         // later call process nothing.
         m_commandLine = new string[0];
      }

      private void sendingStatusLabel_Click(object sender, EventArgs e)
      {
         // Shows the full status text in a message box; an empty label does nothing.
         if (String.IsNullOrEmpty(sendingStatusLabel.Text))
            return;

         MessageBox.Show(this, sendingStatusLabel.Text, Application.ProductName, MessageBoxButtons.OK);
      }

      private void linkLabelSignUpNow_MouseEnter(object sender, EventArgs e)
      {
         // Hovering swaps in the hover image and sets a hand cursor on the form; leaving restores
         // both.
         linkLabelSignUpNow.Image = Resources.IMG_SignUpNowHover;
         this.Cursor = Cursors.Hand;
      }

      private void linkLabelSignUpNow_MouseLeave(object sender, EventArgs e)
      {
         linkLabelSignUpNow.Image = Resources.IMG_SignUpNow;
         this.Cursor = Cursors.Default;
      }

      private void linkLabelSignUpNow_MouseClick(object sender, MouseEventArgs e)
      {
         // Opens the sign-up URL from resources in the browser executable named in the call.
         Process.Start("iexplore.exe", Resources.DocuSignSignupNowUrl);
      }

      #region Windows Form Designer generated code

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Panel panelMain;
      private System.Windows.Forms.SplitContainer splitContainerMain;
      private System.Windows.Forms.MenuStrip menuStrip1;
      private System.Windows.Forms.ToolStripMenuItem tsmiFile;
      private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
      private System.Windows.Forms.ToolStripMenuItem tsmiTools;
      private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
      private System.Windows.Forms.ImageList imageList1;
      private System.Windows.Forms.ContextMenuStrip contextMenuNav;
      private System.Windows.Forms.ToolStripMenuItem tsmiNew;
      private System.Windows.Forms.ToolStripMenuItem tsmiNewEnvelope2;
      private System.Windows.Forms.ToolStripMenuItem tsmiNewTemplate2;
      private System.Windows.Forms.ToolStripMenuItem tsmiNewCustomTab2;
      private System.Windows.Forms.ToolStripSeparator tssepFile2;
      private System.Windows.Forms.ToolStripMenuItem tsmiFolder;
      private System.Windows.Forms.ToolStripMenuItem tsmiExit;
      private System.Windows.Forms.ToolStripMenuItem tsmiFolderNew;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
      private System.Windows.Forms.ToolStripMenuItem tsmiFolderMove;
      private System.Windows.Forms.ToolStripMenuItem tsmiFolderCopy;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
      private System.Windows.Forms.ToolStripMenuItem tsmiFolderDelete;
      private System.Windows.Forms.ToolStripMenuItem tsmiFolderRename;
      private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
      private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
      private System.Windows.Forms.ToolStripMenuItem tsmiRename;
      private System.Windows.Forms.ToolStripMenuItem tsmiCut;
      private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparatorEditMove;
      private System.Windows.Forms.ToolStripMenuItem tsmiMoveToFolder;
      private System.Windows.Forms.ToolStripMenuItem tsmiCopyToFolder;
      private System.Windows.Forms.ToolStripMenuItem tsmiSend;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
      private System.Windows.Forms.ToolStripMenuItem tsmiEmptyDeletedItems;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
      private System.Windows.Forms.ToolStripMenuItem tsmiOptions;
      private System.Windows.Forms.ToolStripMenuItem tsmiDocuSignHelp;
      private System.Windows.Forms.ToolStripMenuItem tsmiDocuSignOnline;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
      private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
      private System.Windows.Forms.ToolStripMenuItem tsmiGo;
      private System.Windows.Forms.ToolStripMenuItem tsmiGoDrafts;
      private System.Windows.Forms.ToolStripMenuItem tsmiGoOutbox;
      private System.Windows.Forms.ToolStripMenuItem tsmiGoSentItems;
      private System.Windows.Forms.ToolStripMenuItem tsmiGoTemplates;
      private System.Windows.Forms.ToolStripMenuItem tsmiGoCustomTabs;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
      private System.Windows.Forms.ToolStripMenuItem tsmiView;
      private System.Windows.Forms.ToolStripMenuItem tsmiFind;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
      private System.Windows.Forms.ToolStripMenuItem tsmiViewPreviewPane;
      private System.Windows.Forms.ToolStripMenuItem tsmiArrangeBy;
      private System.Windows.Forms.ToolStripMenuItem tsmiColumns;
      private System.Windows.Forms.Panel panelTvNav;
      private System.Windows.Forms.Panel panelMainLightBlueBackground;
      private System.Windows.Forms.StatusStrip statusStrip1;
      private System.Windows.Forms.TreeView tvNav;
      private DocuSign.BraroRia.Controls.GradientPanel gradientPanelNav;
      private DocuSign.BraroRia.Controls.FindPane findPane1;
      private DocuSign.BraroRia.Controls.GradientPanel gradientPanelWorkspace;
      private System.Windows.Forms.Panel panelFindBottomGap;
      private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
      private System.Windows.Forms.ToolStripMenuItem tsmiOpenSelectedItems;
      private System.Windows.Forms.ToolStripSeparator tssepFile1;
      private System.Windows.Forms.Panel panelRight;
      private DocuSign.BraroRia.Controls.TemplateManager templateManager1;
      private DocuSign.BraroRia.Controls.Console console1;
      private DocuSign.BraroRia.Controls.EnvelopeManager envelopeManager1;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
      private System.Windows.Forms.ToolStripMenuItem tscmiFolderMove;
      private System.Windows.Forms.ToolStripMenuItem tscmiFolderCopy;
      private System.Windows.Forms.ToolStripMenuItem tscmiFolderDelete;
      private System.Windows.Forms.ToolStripMenuItem tscmiFolderRename;
      private System.Windows.Forms.ToolStripMenuItem tscmiFolderNew;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
      private System.Windows.Forms.ToolStripMenuItem tscmiEmptyDeletedItems;
      private System.Windows.Forms.ContextMenuStrip contextMenuDetailArea;
      private System.Windows.Forms.ToolStripMenuItem tsdcmiOpen;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
      private System.Windows.Forms.ToolStripMenuItem tsdcmiCut;
      private System.Windows.Forms.ToolStripMenuItem tsdcmiCopy;
      private System.Windows.Forms.ToolStripMenuItem tsdcmiPaste;
      private System.Windows.Forms.ToolStripMenuItem tsdcmiDelete;
      private System.Windows.Forms.ToolStripMenuItem tsdcmiMoveToFolder;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
      private System.Windows.Forms.ToolStripMenuItem tsdcmiCopyToFolder;
      private System.Windows.Forms.ToolStripSeparator tsdcmSeparatorEditMove;
      private System.Windows.Forms.ToolStripMenuItem tsmiNewContact2;
      private System.Windows.Forms.ToolStripMenuItem tsmiGoContacts;
      private DocuSign.BraroRia.Controls.ContactManager contactManager1;
      private DocuSign.BraroRia.Controls.CustomTabManager customTabManager1;
      /// <summary>
      /// Enabled in the designer with a 60000 ms interval, so sendingTimer_Tick runs once a minute
      /// from startup.
      /// </summary>
      private System.Windows.Forms.Timer sendingTimer;
      private System.Windows.Forms.ToolStripStatusLabel sendingStatusLabel;
      /// <summary>
      /// Reports each status to UpdatesFromSending, which runs on the UI thread.
      /// </summary>
      private System.ComponentModel.BackgroundWorker sendingBackgroundWorker;
      private System.Windows.Forms.ToolStripStatusLabel sendingStatusImage;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
      private System.Windows.Forms.ToolStripMenuItem tsmiGoMyAccount;
      private System.Windows.Forms.ToolStripStatusLabel updateStatusLabel;
      private System.Windows.Forms.ToolStripProgressBar updateProgressBar;
      private System.ComponentModel.BackgroundWorker autoUpdateWorker;
      private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
      private System.Windows.Forms.Panel topPanel;
      private System.Windows.Forms.ToolStrip toolStrip1;
      private System.Windows.Forms.ToolStripDropDownButton tsDDNew;
      private System.Windows.Forms.ToolStripMenuItem tsmiNewEnvelope;
      private System.Windows.Forms.ToolStripMenuItem tsmiNewTemplate;
      private System.Windows.Forms.ToolStripMenuItem tsmiNewCustomTab;
      private System.Windows.Forms.ToolStripMenuItem tsmiNewContact;
      private System.Windows.Forms.ToolStripSeparator tssepTB2;
      private System.Windows.Forms.ToolStripButton tsBtnMoveToFolder;
      private System.Windows.Forms.ToolStripButton tsBtnDelete;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
      private System.Windows.Forms.ToolStripButton tsBtnSend;
      private System.Windows.Forms.ToolStripSeparator tssepTB3;
      private System.Windows.Forms.ToolStripButton tsbtnFind;
      private System.Windows.Forms.ToolStripSeparator tssepTB4;
      private System.Windows.Forms.ToolStripButton tsBtnMyAccount;
      private System.Windows.Forms.ToolStripSeparator tssepTB5;
      private System.Windows.Forms.ToolStripButton tsBtnHelp;
      private DocuSign.BraroRia.Controls.GradientPanel gradientPanelTop;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
      /// <summary>
      /// Only DoWork is wired for this worker; it reports no progress or completion.
      /// </summary>
      private System.ComponentModel.BackgroundWorker envelopePostProcessingWorker;
      private DocuSign.BraroRia.Controls.DocuSignFileManager deletedItemsManager;
      private System.Windows.Forms.ToolStripMenuItem welveVioSetupToolStripMenuItem;
      private System.Windows.Forms.LinkLabel linkLabelSignUpNow;
      private System.Windows.Forms.ToolStripMenuItem tsmiImportContactsFromOutlook;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
      /// <summary>
      /// Supports cancellation and progress; its DoWork, ProgressChanged and RunWorkerCompleted
      /// handlers are attached in CheckAccountAndSyncWebTemplatesAsync rather than here.
      /// </summary>
      private System.ComponentModel.BackgroundWorker accountAndWebTemplatesCheckBackgroundWorker;
      private System.Windows.Forms.ToolStripMenuItem tsmiInvalid;

      /// <summary>
      /// Designer-built layout: creates every control, applies localized resources, wires menu,
      /// toolbar and detail-menu clicks to Toolbar_Click and navigation context menu clicks to
      /// ContextMenu_Click, and attaches tree, timer, worker and form events. Layout is suspended
      /// while controls are added and resumed at the end.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocuSignPro));
         this.panelMain = new System.Windows.Forms.Panel();
         this.splitContainerMain = new System.Windows.Forms.SplitContainer();
         this.panelTvNav = new System.Windows.Forms.Panel();
         this.tvNav = new System.Windows.Forms.TreeView();
         this.contextMenuNav = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.tscmiFolderMove = new System.Windows.Forms.ToolStripMenuItem();
         this.tscmiFolderCopy = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
         this.tscmiFolderDelete = new System.Windows.Forms.ToolStripMenuItem();
         this.tscmiFolderRename = new System.Windows.Forms.ToolStripMenuItem();
         this.tscmiFolderNew = new System.Windows.Forms.ToolStripMenuItem();
         this.tscmiEmptyDeletedItems = new System.Windows.Forms.ToolStripMenuItem();
         this.imageList1 = new System.Windows.Forms.ImageList(this.components);
         this.gradientPanelNav = new DocuSign.BraroRia.Controls.GradientPanel();
         this.panelRight = new System.Windows.Forms.Panel();
         this.deletedItemsManager = new DocuSign.BraroRia.Controls.DocuSignFileManager();
         this.contextMenuDetailArea = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.tsdcmiOpen = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
         this.tsdcmiCut = new System.Windows.Forms.ToolStripMenuItem();
         this.tsdcmiCopy = new System.Windows.Forms.ToolStripMenuItem();
         this.tsdcmiPaste = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
         this.tsdcmiDelete = new System.Windows.Forms.ToolStripMenuItem();
         this.tsdcmSeparatorEditMove = new System.Windows.Forms.ToolStripSeparator();
         this.tsdcmiMoveToFolder = new System.Windows.Forms.ToolStripMenuItem();
         this.tsdcmiCopyToFolder = new System.Windows.Forms.ToolStripMenuItem();
         this.customTabManager1 = new DocuSign.BraroRia.Controls.CustomTabManager();
         this.contactManager1 = new DocuSign.BraroRia.Controls.ContactManager();
         this.templateManager1 = new DocuSign.BraroRia.Controls.TemplateManager();
         this.console1 = new DocuSign.BraroRia.Controls.Console();
         this.envelopeManager1 = new DocuSign.BraroRia.Controls.EnvelopeManager();
         this.gradientPanelWorkspace = new DocuSign.BraroRia.Controls.GradientPanel();
         this.panelFindBottomGap = new System.Windows.Forms.Panel();
         this.findPane1 = new DocuSign.BraroRia.Controls.FindPane();
         this.menuStrip1 = new System.Windows.Forms.MenuStrip();
         this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiNewEnvelope2 = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiNewTemplate2 = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiNewCustomTab2 = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiNewContact2 = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiOpenSelectedItems = new System.Windows.Forms.ToolStripMenuItem();
         this.tssepFile1 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiFolder = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiFolderNew = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiFolderMove = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiFolderCopy = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiFolderDelete = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiFolderRename = new System.Windows.Forms.ToolStripMenuItem();
         this.tssepFile2 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiRename = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparatorEditMove = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiMoveToFolder = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiCopyToFolder = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiViewPreviewPane = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiArrangeBy = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiColumns = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiGo = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiGoDrafts = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiGoOutbox = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiInvalid = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiGoSentItems = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiGoTemplates = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiGoCustomTabs = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiGoContacts = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiGoMyAccount = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiTools = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiFind = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiSend = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiImportContactsFromOutlook = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiEmptyDeletedItems = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiDocuSignHelp = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiDocuSignOnline = new System.Windows.Forms.ToolStripMenuItem();
         this.welveVioSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
         this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
         this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.panelMainLightBlueBackground = new System.Windows.Forms.Panel();
         this.statusStrip1 = new System.Windows.Forms.StatusStrip();
         this.sendingStatusImage = new System.Windows.Forms.ToolStripStatusLabel();
         this.sendingStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
         this.updateStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
         this.updateProgressBar = new System.Windows.Forms.ToolStripProgressBar();
         this.sendingTimer = new System.Windows.Forms.Timer(this.components);
         this.sendingBackgroundWorker = new System.ComponentModel.BackgroundWorker();
         this.autoUpdateWorker = new System.ComponentModel.BackgroundWorker();
         this.topPanel = new System.Windows.Forms.Panel();
         this.linkLabelSignUpNow = new System.Windows.Forms.LinkLabel();
         this.toolStrip1 = new System.Windows.Forms.ToolStrip();
         this.tsDDNew = new System.Windows.Forms.ToolStripDropDownButton();
         this.tsmiNewEnvelope = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiNewTemplate = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiNewCustomTab = new System.Windows.Forms.ToolStripMenuItem();
         this.tsmiNewContact = new System.Windows.Forms.ToolStripMenuItem();
         this.tssepTB2 = new System.Windows.Forms.ToolStripSeparator();
         this.tsBtnMoveToFolder = new System.Windows.Forms.ToolStripButton();
         this.tsBtnDelete = new System.Windows.Forms.ToolStripButton();
         this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
         this.tsBtnSend = new System.Windows.Forms.ToolStripButton();
         this.tssepTB3 = new System.Windows.Forms.ToolStripSeparator();
         this.tsbtnFind = new System.Windows.Forms.ToolStripButton();
         this.tssepTB4 = new System.Windows.Forms.ToolStripSeparator();
         this.tsBtnMyAccount = new System.Windows.Forms.ToolStripButton();
         this.tssepTB5 = new System.Windows.Forms.ToolStripSeparator();
         this.tsBtnHelp = new System.Windows.Forms.ToolStripButton();
         this.gradientPanelTop = new DocuSign.BraroRia.Controls.GradientPanel();
         this.envelopePostProcessingWorker = new System.ComponentModel.BackgroundWorker();
         this.accountAndWebTemplatesCheckBackgroundWorker = new System.ComponentModel.BackgroundWorker();
         this.panelMain.SuspendLayout();
         this.splitContainerMain.Panel1.SuspendLayout();
         this.splitContainerMain.Panel2.SuspendLayout();
         this.splitContainerMain.SuspendLayout();
         this.panelTvNav.SuspendLayout();
         this.contextMenuNav.SuspendLayout();
         this.panelRight.SuspendLayout();
         this.contextMenuDetailArea.SuspendLayout();
         this.menuStrip1.SuspendLayout();
         this.panelMainLightBlueBackground.SuspendLayout();
         this.statusStrip1.SuspendLayout();
         this.topPanel.SuspendLayout();
         this.toolStrip1.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelMain
         // 
         resources.ApplyResources(this.panelMain, "panelMain");
         this.panelMain.Controls.Add(this.splitContainerMain);
         this.panelMain.Name = "panelMain";
         // 
         // splitContainerMain
         // 
         resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
         this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
         this.splitContainerMain.Name = "splitContainerMain";
         this.splitContainerMain.Panel1.Controls.Add(this.panelTvNav);
         this.splitContainerMain.Panel2.Controls.Add(this.panelRight);
         this.splitContainerMain.Panel2.Controls.Add(this.gradientPanelWorkspace);
         this.splitContainerMain.Panel2.Controls.Add(this.panelFindBottomGap);
         this.splitContainerMain.Panel2.Controls.Add(this.findPane1);
         // 
         // panelTvNav
         // 
         this.panelTvNav.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.panelTvNav.Controls.Add(this.tvNav);
         this.panelTvNav.Controls.Add(this.gradientPanelNav);
         resources.ApplyResources(this.panelTvNav, "panelTvNav");
         this.panelTvNav.Name = "panelTvNav";
         // 
         // tvNav
         // 
         this.tvNav.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.tvNav.ContextMenuStrip = this.contextMenuNav;
         resources.ApplyResources(this.tvNav, "tvNav");
         this.tvNav.HideSelection = false;
         this.tvNav.ImageList = this.imageList1;
         this.tvNav.Name = "tvNav";
         this.tvNav.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvNav.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvNav.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvNav.Nodes2"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvNav.Nodes3"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvNav.Nodes4"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvNav.Nodes5")))});
         this.tvNav.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvNav_AfterLabelEdit);
         this.tvNav.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvNav_AfterSelect);
         this.tvNav.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvNav_MouseDown);
         // 
         // contextMenuNav
         // 
         this.contextMenuNav.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscmiFolderMove,
            this.tscmiFolderCopy,
            this.toolStripSeparator3,
            this.tscmiFolderDelete,
            this.tscmiFolderRename,
            this.tscmiFolderNew,
            this.tscmiEmptyDeletedItems});
         this.contextMenuNav.Name = "contextMenuNav";
         resources.ApplyResources(this.contextMenuNav, "contextMenuNav");
         // 
         // tscmiFolderMove
         // 
         this.tscmiFolderMove.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_MoveFolder;
         this.tscmiFolderMove.Name = "tscmiFolderMove";
         resources.ApplyResources(this.tscmiFolderMove, "tscmiFolderMove");
         this.tscmiFolderMove.Click += new System.EventHandler(this.ContextMenu_Click);
         // 
         // tscmiFolderCopy
         // 
         this.tscmiFolderCopy.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_CopyFolder;
         this.tscmiFolderCopy.Name = "tscmiFolderCopy";
         resources.ApplyResources(this.tscmiFolderCopy, "tscmiFolderCopy");
         this.tscmiFolderCopy.Click += new System.EventHandler(this.ContextMenu_Click);
         // 
         // toolStripSeparator3
         // 
         this.toolStripSeparator3.Name = "toolStripSeparator3";
         resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
         // 
         // tscmiFolderDelete
         // 
         this.tscmiFolderDelete.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_DeleteFolder;
         this.tscmiFolderDelete.Name = "tscmiFolderDelete";
         resources.ApplyResources(this.tscmiFolderDelete, "tscmiFolderDelete");
         this.tscmiFolderDelete.Click += new System.EventHandler(this.ContextMenu_Click);
         // 
         // tscmiFolderRename
         // 
         this.tscmiFolderRename.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Rename;
         this.tscmiFolderRename.Name = "tscmiFolderRename";
         resources.ApplyResources(this.tscmiFolderRename, "tscmiFolderRename");
         this.tscmiFolderRename.Click += new System.EventHandler(this.ContextMenu_Click);
         // 
         // tscmiFolderNew
         // 
         this.tscmiFolderNew.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_NewFolder;
         this.tscmiFolderNew.Name = "tscmiFolderNew";
         resources.ApplyResources(this.tscmiFolderNew, "tscmiFolderNew");
         this.tscmiFolderNew.Click += new System.EventHandler(this.ContextMenu_Click);
         // 
         // tscmiEmptyDeletedItems
         // 
         this.tscmiEmptyDeletedItems.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_TrashCan;
         this.tscmiEmptyDeletedItems.Name = "tscmiEmptyDeletedItems";
         resources.ApplyResources(this.tscmiEmptyDeletedItems, "tscmiEmptyDeletedItems");
         this.tscmiEmptyDeletedItems.Click += new System.EventHandler(this.ContextMenu_Click);
         // 
         // imageList1
         // 
         this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
         this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
         this.imageList1.Images.SetKeyName(0, "Envelope.bmp");
         this.imageList1.Images.SetKeyName(1, "Console.gif");
         this.imageList1.Images.SetKeyName(2, "CustomTabs.gif");
         this.imageList1.Images.SetKeyName(3, "Drafts.gif");
         this.imageList1.Images.SetKeyName(4, "SentItems.gif");
         this.imageList1.Images.SetKeyName(5, "TrashCan.gif");
         this.imageList1.Images.SetKeyName(6, "Outbox.gif");
         this.imageList1.Images.SetKeyName(7, "Folder.gif");
         this.imageList1.Images.SetKeyName(8, "Contact.gif");
         this.imageList1.Images.SetKeyName(9, "TabOverlay.png");
         this.imageList1.Images.SetKeyName(10, "PreTagged.png");
         this.imageList1.Images.SetKeyName(11, "Invalid.gif");
         this.imageList1.Images.SetKeyName(12, "PreTaggedServerSide.png");
         this.imageList1.Images.SetKeyName(13, "ContactServerSide.gif");
         // 
         // gradientPanelNav
         // 
         this.gradientPanelNav.BorderBottom = true;
         this.gradientPanelNav.BorderColor = System.Drawing.Color.Black;
         this.gradientPanelNav.BorderLeft = false;
         this.gradientPanelNav.BorderRight = false;
         this.gradientPanelNav.BorderTop = false;
         resources.ApplyResources(this.gradientPanelNav, "gradientPanelNav");
         this.gradientPanelNav.GradientEndColor = System.Drawing.SystemColors.Highlight;
         this.gradientPanelNav.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
         this.gradientPanelNav.GradientStartColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.gradientPanelNav.HeaderColor = System.Drawing.SystemColors.ActiveCaptionText;
         this.gradientPanelNav.HeaderFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
         this.gradientPanelNav.HeaderLocation = new System.Drawing.Point(3, 2);
         this.gradientPanelNav.HeaderText = "Navigation";
         this.gradientPanelNav.LogoFolderTab = false;
         this.gradientPanelNav.LogoFolderTabColor = System.Drawing.Color.White;
         this.gradientPanelNav.LogoImage = null;
         this.gradientPanelNav.Name = "gradientPanelNav";
         // 
         // panelRight
         // 
         this.panelRight.Controls.Add(this.deletedItemsManager);
         this.panelRight.Controls.Add(this.customTabManager1);
         this.panelRight.Controls.Add(this.contactManager1);
         this.panelRight.Controls.Add(this.templateManager1);
         this.panelRight.Controls.Add(this.console1);
         this.panelRight.Controls.Add(this.envelopeManager1);
         resources.ApplyResources(this.panelRight, "panelRight");
         this.panelRight.Name = "panelRight";
         // 
         // deletedItemsManager
         // 
         this.deletedItemsManager.ContextMenuStrip = this.contextMenuDetailArea;
         resources.ApplyResources(this.deletedItemsManager, "deletedItemsManager");
         this.deletedItemsManager.Name = "deletedItemsManager";
         this.deletedItemsManager.ShowPreviewPane = false;
         this.deletedItemsManager.OnItemChanged += new DocuSign.BraroRia.Controls.IWorkspaceControl.ItemChangedEventHandler(this.WorkspaceControl_OnItemChanged);
         // 
         // contextMenuDetailArea
         // 
         this.contextMenuDetailArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsdcmiOpen,
            this.toolStripSeparator4,
            this.tsdcmiCut,
            this.tsdcmiCopy,
            this.tsdcmiPaste,
            this.toolStripSeparator12,
            this.tsdcmiDelete,
            this.tsdcmSeparatorEditMove,
            this.tsdcmiMoveToFolder,
            this.tsdcmiCopyToFolder});
         this.contextMenuDetailArea.Name = "contextMenuDetailArea";
         resources.ApplyResources(this.contextMenuDetailArea, "contextMenuDetailArea");
         // 
         // tsdcmiOpen
         // 
         this.tsdcmiOpen.Name = "tsdcmiOpen";
         resources.ApplyResources(this.tsdcmiOpen, "tsdcmiOpen");
         this.tsdcmiOpen.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator4
         // 
         this.toolStripSeparator4.Name = "toolStripSeparator4";
         resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
         // 
         // tsdcmiCut
         // 
         this.tsdcmiCut.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Cut;
         this.tsdcmiCut.Name = "tsdcmiCut";
         resources.ApplyResources(this.tsdcmiCut, "tsdcmiCut");
         this.tsdcmiCut.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsdcmiCopy
         // 
         this.tsdcmiCopy.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Copy;
         this.tsdcmiCopy.Name = "tsdcmiCopy";
         resources.ApplyResources(this.tsdcmiCopy, "tsdcmiCopy");
         this.tsdcmiCopy.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsdcmiPaste
         // 
         this.tsdcmiPaste.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Paste;
         this.tsdcmiPaste.Name = "tsdcmiPaste";
         resources.ApplyResources(this.tsdcmiPaste, "tsdcmiPaste");
         this.tsdcmiPaste.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator12
         // 
         this.toolStripSeparator12.Name = "toolStripSeparator12";
         resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
         // 
         // tsdcmiDelete
         // 
         resources.ApplyResources(this.tsdcmiDelete, "tsdcmiDelete");
         this.tsdcmiDelete.Name = "tsdcmiDelete";
         this.tsdcmiDelete.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsdcmSeparatorEditMove
         // 
         this.tsdcmSeparatorEditMove.Name = "tsdcmSeparatorEditMove";
         resources.ApplyResources(this.tsdcmSeparatorEditMove, "tsdcmSeparatorEditMove");
         // 
         // tsdcmiMoveToFolder
         // 
         this.tsdcmiMoveToFolder.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_MoveToFolder;
         this.tsdcmiMoveToFolder.Name = "tsdcmiMoveToFolder";
         resources.ApplyResources(this.tsdcmiMoveToFolder, "tsdcmiMoveToFolder");
         this.tsdcmiMoveToFolder.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsdcmiCopyToFolder
         // 
         this.tsdcmiCopyToFolder.Name = "tsdcmiCopyToFolder";
         resources.ApplyResources(this.tsdcmiCopyToFolder, "tsdcmiCopyToFolder");
         this.tsdcmiCopyToFolder.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // customTabManager1
         // 
         this.customTabManager1.ContextMenuStrip = this.contextMenuDetailArea;
         resources.ApplyResources(this.customTabManager1, "customTabManager1");
         this.customTabManager1.Name = "customTabManager1";
         this.customTabManager1.ShowPreviewPane = false;
         this.customTabManager1.OnItemChanged += new DocuSign.BraroRia.Controls.IWorkspaceControl.ItemChangedEventHandler(this.WorkspaceControl_OnItemChanged);
         // 
         // contactManager1
         // 
         this.contactManager1.ContextMenuStrip = this.contextMenuDetailArea;
         resources.ApplyResources(this.contactManager1, "contactManager1");
         this.contactManager1.Name = "contactManager1";
         this.contactManager1.ShowPreviewPane = false;
         this.contactManager1.OnItemChanged += new DocuSign.BraroRia.Controls.IWorkspaceControl.ItemChangedEventHandler(this.WorkspaceControl_OnItemChanged);
         // 
         // templateManager1
         // 
         this.templateManager1.CanOpenItems = true;
         this.templateManager1.ContextMenuStrip = this.contextMenuDetailArea;
         resources.ApplyResources(this.templateManager1, "templateManager1");
         this.templateManager1.Multiselect = true;
         this.templateManager1.Name = "templateManager1";
         this.templateManager1.ShowPreviewPane = true;
         this.templateManager1.OnItemChanged += new DocuSign.BraroRia.Controls.IWorkspaceControl.ItemChangedEventHandler(this.WorkspaceControl_OnItemChanged);
         // 
         // console1
         // 
         resources.ApplyResources(this.console1, "console1");
         this.console1.Name = "console1";
         this.console1.ShowPreviewPane = false;
         this.console1.OnItemChanged += new DocuSign.BraroRia.Controls.IWorkspaceControl.ItemChangedEventHandler(this.WorkspaceControl_OnItemChanged);
         // 
         // envelopeManager1
         // 
         this.envelopeManager1.ContextMenuStrip = this.contextMenuDetailArea;
         resources.ApplyResources(this.envelopeManager1, "envelopeManager1");
         this.envelopeManager1.Name = "envelopeManager1";
         this.envelopeManager1.ShowPreviewPane = true;
         this.envelopeManager1.OnItemChanged += new DocuSign.BraroRia.Controls.IWorkspaceControl.ItemChangedEventHandler(this.WorkspaceControl_OnItemChanged);
         // 
         // gradientPanelWorkspace
         // 
         this.gradientPanelWorkspace.BorderBottom = false;
         this.gradientPanelWorkspace.BorderColor = System.Drawing.Color.Black;
         this.gradientPanelWorkspace.BorderLeft = true;
         this.gradientPanelWorkspace.BorderRight = true;
         this.gradientPanelWorkspace.BorderTop = true;
         resources.ApplyResources(this.gradientPanelWorkspace, "gradientPanelWorkspace");
         this.gradientPanelWorkspace.GradientEndColor = System.Drawing.SystemColors.Highlight;
         this.gradientPanelWorkspace.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
         this.gradientPanelWorkspace.GradientStartColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.gradientPanelWorkspace.HeaderColor = System.Drawing.SystemColors.ActiveCaptionText;
         this.gradientPanelWorkspace.HeaderFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
         this.gradientPanelWorkspace.HeaderLocation = new System.Drawing.Point(3, 3);
         this.gradientPanelWorkspace.HeaderText = "Drafts";
         this.gradientPanelWorkspace.LogoFolderTab = false;
         this.gradientPanelWorkspace.LogoFolderTabColor = System.Drawing.Color.White;
         this.gradientPanelWorkspace.LogoImage = ((System.Drawing.Image)(resources.GetObject("gradientPanelWorkspace.LogoImage")));
         this.gradientPanelWorkspace.Name = "gradientPanelWorkspace";
         // 
         // panelFindBottomGap
         // 
         resources.ApplyResources(this.panelFindBottomGap, "panelFindBottomGap");
         this.panelFindBottomGap.Name = "panelFindBottomGap";
         // 
         // findPane1
         // 
         this.findPane1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
         resources.ApplyResources(this.findPane1, "findPane1");
         this.findPane1.ImageList = null;
         this.findPane1.Name = "findPane1";
         // 
         // menuStrip1
         // 
         this.menuStrip1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
         resources.ApplyResources(this.menuStrip1, "menuStrip1");
         this.menuStrip1.GripMargin = new System.Windows.Forms.Padding(3, 2, 0, 2);
         this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiEdit,
            this.tsmiView,
            this.tsmiGo,
            this.tsmiTools,
            this.tsmiHelp});
         this.menuStrip1.Name = "menuStrip1";
         // 
         // tsmiFile
         // 
         this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.tsmiOpen,
            this.tssepFile1,
            this.tsmiFolder,
            this.tssepFile2,
            this.tsmiExit});
         this.tsmiFile.Name = "tsmiFile";
         resources.ApplyResources(this.tsmiFile, "tsmiFile");
         // 
         // tsmiNew
         // 
         this.tsmiNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewEnvelope2,
            this.tsmiNewTemplate2,
            this.tsmiNewCustomTab2,
            this.tsmiNewContact2});
         this.tsmiNew.Name = "tsmiNew";
         resources.ApplyResources(this.tsmiNew, "tsmiNew");
         this.tsmiNew.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiNewEnvelope2
         // 
         this.tsmiNewEnvelope2.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Envelope;
         resources.ApplyResources(this.tsmiNewEnvelope2, "tsmiNewEnvelope2");
         this.tsmiNewEnvelope2.Name = "tsmiNewEnvelope2";
         this.tsmiNewEnvelope2.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiNewTemplate2
         // 
         this.tsmiNewTemplate2.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_PreTagged;
         resources.ApplyResources(this.tsmiNewTemplate2, "tsmiNewTemplate2");
         this.tsmiNewTemplate2.Name = "tsmiNewTemplate2";
         this.tsmiNewTemplate2.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiNewCustomTab2
         // 
         this.tsmiNewCustomTab2.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_CustomTabs;
         resources.ApplyResources(this.tsmiNewCustomTab2, "tsmiNewCustomTab2");
         this.tsmiNewCustomTab2.Name = "tsmiNewCustomTab2";
         this.tsmiNewCustomTab2.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiNewContact2
         // 
         this.tsmiNewContact2.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Contact;
         this.tsmiNewContact2.Name = "tsmiNewContact2";
         resources.ApplyResources(this.tsmiNewContact2, "tsmiNewContact2");
         this.tsmiNewContact2.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiOpen
         // 
         this.tsmiOpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpenSelectedItems});
         this.tsmiOpen.Name = "tsmiOpen";
         resources.ApplyResources(this.tsmiOpen, "tsmiOpen");
         // 
         // tsmiOpenSelectedItems
         // 
         this.tsmiOpenSelectedItems.Name = "tsmiOpenSelectedItems";
         resources.ApplyResources(this.tsmiOpenSelectedItems, "tsmiOpenSelectedItems");
         this.tsmiOpenSelectedItems.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tssepFile1
         // 
         this.tssepFile1.Name = "tssepFile1";
         resources.ApplyResources(this.tssepFile1, "tssepFile1");
         // 
         // tsmiFolder
         // 
         this.tsmiFolder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFolderNew,
            this.toolStripSeparator5,
            this.tsmiFolderMove,
            this.tsmiFolderCopy,
            this.toolStripSeparator6,
            this.tsmiFolderDelete,
            this.tsmiFolderRename});
         this.tsmiFolder.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Folder;
         this.tsmiFolder.Name = "tsmiFolder";
         resources.ApplyResources(this.tsmiFolder, "tsmiFolder");
         // 
         // tsmiFolderNew
         // 
         this.tsmiFolderNew.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_NewFolder;
         this.tsmiFolderNew.Name = "tsmiFolderNew";
         resources.ApplyResources(this.tsmiFolderNew, "tsmiFolderNew");
         this.tsmiFolderNew.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator5
         // 
         this.toolStripSeparator5.Name = "toolStripSeparator5";
         resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
         // 
         // tsmiFolderMove
         // 
         this.tsmiFolderMove.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_MoveFolder;
         this.tsmiFolderMove.Name = "tsmiFolderMove";
         resources.ApplyResources(this.tsmiFolderMove, "tsmiFolderMove");
         this.tsmiFolderMove.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiFolderCopy
         // 
         this.tsmiFolderCopy.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_CopyFolder;
         this.tsmiFolderCopy.Name = "tsmiFolderCopy";
         resources.ApplyResources(this.tsmiFolderCopy, "tsmiFolderCopy");
         this.tsmiFolderCopy.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator6
         // 
         this.toolStripSeparator6.Name = "toolStripSeparator6";
         resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
         // 
         // tsmiFolderDelete
         // 
         this.tsmiFolderDelete.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_DeleteFolder;
         this.tsmiFolderDelete.Name = "tsmiFolderDelete";
         resources.ApplyResources(this.tsmiFolderDelete, "tsmiFolderDelete");
         this.tsmiFolderDelete.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiFolderRename
         // 
         this.tsmiFolderRename.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Rename;
         this.tsmiFolderRename.Name = "tsmiFolderRename";
         resources.ApplyResources(this.tsmiFolderRename, "tsmiFolderRename");
         this.tsmiFolderRename.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tssepFile2
         // 
         this.tssepFile2.Name = "tssepFile2";
         resources.ApplyResources(this.tssepFile2, "tssepFile2");
         // 
         // tsmiExit
         // 
         this.tsmiExit.Name = "tsmiExit";
         resources.ApplyResources(this.tsmiExit, "tsmiExit");
         this.tsmiExit.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiEdit
         // 
         this.tsmiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCut,
            this.tsmiCopy,
            this.tsmiPaste,
            this.toolStripSeparator7,
            this.tsmiDelete,
            this.tsmiRename,
            this.toolStripSeparatorEditMove,
            this.tsmiMoveToFolder,
            this.tsmiCopyToFolder});
         this.tsmiEdit.Name = "tsmiEdit";
         resources.ApplyResources(this.tsmiEdit, "tsmiEdit");
         // 
         // tsmiCut
         // 
         this.tsmiCut.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Cut;
         this.tsmiCut.Name = "tsmiCut";
         resources.ApplyResources(this.tsmiCut, "tsmiCut");
         this.tsmiCut.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiCopy
         // 
         this.tsmiCopy.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Copy;
         this.tsmiCopy.Name = "tsmiCopy";
         resources.ApplyResources(this.tsmiCopy, "tsmiCopy");
         this.tsmiCopy.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiPaste
         // 
         this.tsmiPaste.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Paste;
         this.tsmiPaste.Name = "tsmiPaste";
         resources.ApplyResources(this.tsmiPaste, "tsmiPaste");
         this.tsmiPaste.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator7
         // 
         this.toolStripSeparator7.Name = "toolStripSeparator7";
         resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
         // 
         // tsmiDelete
         // 
         resources.ApplyResources(this.tsmiDelete, "tsmiDelete");
         this.tsmiDelete.Name = "tsmiDelete";
         this.tsmiDelete.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiRename
         // 
         this.tsmiRename.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Rename;
         this.tsmiRename.Name = "tsmiRename";
         resources.ApplyResources(this.tsmiRename, "tsmiRename");
         this.tsmiRename.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparatorEditMove
         // 
         this.toolStripSeparatorEditMove.Name = "toolStripSeparatorEditMove";
         resources.ApplyResources(this.toolStripSeparatorEditMove, "toolStripSeparatorEditMove");
         // 
         // tsmiMoveToFolder
         // 
         this.tsmiMoveToFolder.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_MoveToFolder;
         this.tsmiMoveToFolder.Name = "tsmiMoveToFolder";
         resources.ApplyResources(this.tsmiMoveToFolder, "tsmiMoveToFolder");
         this.tsmiMoveToFolder.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiCopyToFolder
         // 
         this.tsmiCopyToFolder.Name = "tsmiCopyToFolder";
         resources.ApplyResources(this.tsmiCopyToFolder, "tsmiCopyToFolder");
         this.tsmiCopyToFolder.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiView
         // 
         this.tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiViewPreviewPane,
            this.tsmiArrangeBy,
            this.tsmiColumns});
         this.tsmiView.Name = "tsmiView";
         resources.ApplyResources(this.tsmiView, "tsmiView");
         // 
         // tsmiViewPreviewPane
         // 
         this.tsmiViewPreviewPane.Checked = true;
         this.tsmiViewPreviewPane.CheckOnClick = true;
         this.tsmiViewPreviewPane.CheckState = System.Windows.Forms.CheckState.Checked;
         this.tsmiViewPreviewPane.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_PreviewPane;
         this.tsmiViewPreviewPane.Name = "tsmiViewPreviewPane";
         resources.ApplyResources(this.tsmiViewPreviewPane, "tsmiViewPreviewPane");
         this.tsmiViewPreviewPane.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiArrangeBy
         // 
         this.tsmiArrangeBy.Name = "tsmiArrangeBy";
         resources.ApplyResources(this.tsmiArrangeBy, "tsmiArrangeBy");
         // 
         // tsmiColumns
         // 
         this.tsmiColumns.Name = "tsmiColumns";
         resources.ApplyResources(this.tsmiColumns, "tsmiColumns");
         // 
         // tsmiGo
         // 
         this.tsmiGo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGoDrafts,
            this.tsmiGoOutbox,
            this.tsmiInvalid,
            this.tsmiGoSentItems,
            this.toolStripSeparator13,
            this.tsmiGoTemplates,
            this.toolStripSeparator1,
            this.tsmiGoCustomTabs,
            this.tsmiGoContacts,
            this.toolStripSeparator15,
            this.tsmiGoMyAccount});
         this.tsmiGo.Name = "tsmiGo";
         resources.ApplyResources(this.tsmiGo, "tsmiGo");
         // 
         // tsmiGoDrafts
         // 
         this.tsmiGoDrafts.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Drafts;
         resources.ApplyResources(this.tsmiGoDrafts, "tsmiGoDrafts");
         this.tsmiGoDrafts.Name = "tsmiGoDrafts";
         this.tsmiGoDrafts.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiGoOutbox
         // 
         this.tsmiGoOutbox.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Outbox;
         resources.ApplyResources(this.tsmiGoOutbox, "tsmiGoOutbox");
         this.tsmiGoOutbox.Name = "tsmiGoOutbox";
         this.tsmiGoOutbox.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiInvalid
         // 
         this.tsmiInvalid.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Invalid;
         this.tsmiInvalid.Name = "tsmiInvalid";
         resources.ApplyResources(this.tsmiInvalid, "tsmiInvalid");
         this.tsmiInvalid.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiGoSentItems
         // 
         this.tsmiGoSentItems.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_SentItems;
         resources.ApplyResources(this.tsmiGoSentItems, "tsmiGoSentItems");
         this.tsmiGoSentItems.Name = "tsmiGoSentItems";
         this.tsmiGoSentItems.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator13
         // 
         this.toolStripSeparator13.Name = "toolStripSeparator13";
         resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
         // 
         // tsmiGoTemplates
         // 
         this.tsmiGoTemplates.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_PreTagged;
         resources.ApplyResources(this.tsmiGoTemplates, "tsmiGoTemplates");
         this.tsmiGoTemplates.Name = "tsmiGoTemplates";
         this.tsmiGoTemplates.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator1
         // 
         this.toolStripSeparator1.Name = "toolStripSeparator1";
         resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
         // 
         // tsmiGoCustomTabs
         // 
         this.tsmiGoCustomTabs.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_CustomTabs;
         resources.ApplyResources(this.tsmiGoCustomTabs, "tsmiGoCustomTabs");
         this.tsmiGoCustomTabs.Name = "tsmiGoCustomTabs";
         this.tsmiGoCustomTabs.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiGoContacts
         // 
         this.tsmiGoContacts.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Contact;
         this.tsmiGoContacts.Name = "tsmiGoContacts";
         resources.ApplyResources(this.tsmiGoContacts, "tsmiGoContacts");
         this.tsmiGoContacts.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator15
         // 
         this.toolStripSeparator15.Name = "toolStripSeparator15";
         resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
         // 
         // tsmiGoMyAccount
         // 
         this.tsmiGoMyAccount.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Console;
         this.tsmiGoMyAccount.Name = "tsmiGoMyAccount";
         resources.ApplyResources(this.tsmiGoMyAccount, "tsmiGoMyAccount");
         this.tsmiGoMyAccount.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiTools
         // 
         this.tsmiTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFind,
            this.toolStripSeparator14,
            this.tsmiSend,
            this.toolStripSeparator9,
            this.tsmiImportContactsFromOutlook,
            this.toolStripSeparator10,
            this.tsmiEmptyDeletedItems,
            this.toolStripSeparator8,
            this.tsmiOptions});
         this.tsmiTools.Name = "tsmiTools";
         resources.ApplyResources(this.tsmiTools, "tsmiTools");
         // 
         // tsmiFind
         // 
         this.tsmiFind.Checked = true;
         this.tsmiFind.CheckOnClick = true;
         this.tsmiFind.CheckState = System.Windows.Forms.CheckState.Checked;
         this.tsmiFind.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Find;
         resources.ApplyResources(this.tsmiFind, "tsmiFind");
         this.tsmiFind.Name = "tsmiFind";
         this.tsmiFind.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator14
         // 
         this.toolStripSeparator14.Name = "toolStripSeparator14";
         resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
         // 
         // tsmiSend
         // 
         this.tsmiSend.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Send;
         resources.ApplyResources(this.tsmiSend, "tsmiSend");
         this.tsmiSend.Name = "tsmiSend";
         this.tsmiSend.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator9
         // 
         this.toolStripSeparator9.Name = "toolStripSeparator9";
         resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
         // 
         // tsmiImportContactsFromOutlook
         // 
         this.tsmiImportContactsFromOutlook.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Contact;
         this.tsmiImportContactsFromOutlook.Name = "tsmiImportContactsFromOutlook";
         resources.ApplyResources(this.tsmiImportContactsFromOutlook, "tsmiImportContactsFromOutlook");
         this.tsmiImportContactsFromOutlook.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator10
         // 
         this.toolStripSeparator10.Name = "toolStripSeparator10";
         resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
         // 
         // tsmiEmptyDeletedItems
         // 
         this.tsmiEmptyDeletedItems.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_TrashCan;
         resources.ApplyResources(this.tsmiEmptyDeletedItems, "tsmiEmptyDeletedItems");
         this.tsmiEmptyDeletedItems.Name = "tsmiEmptyDeletedItems";
         this.tsmiEmptyDeletedItems.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator8
         // 
         this.toolStripSeparator8.Name = "toolStripSeparator8";
         resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
         // 
         // tsmiOptions
         // 
         this.tsmiOptions.Name = "tsmiOptions";
         resources.ApplyResources(this.tsmiOptions, "tsmiOptions");
         this.tsmiOptions.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiHelp
         // 
         this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDocuSignHelp,
            this.tsmiDocuSignOnline,
            this.welveVioSetupToolStripMenuItem,
            this.toolStripSeparator11,
            this.tsmiAbout,
            this.toolStripSeparator17,
            this.checkForUpdatesToolStripMenuItem});
         this.tsmiHelp.Name = "tsmiHelp";
         resources.ApplyResources(this.tsmiHelp, "tsmiHelp");
         // 
         // tsmiDocuSignHelp
         // 
         this.tsmiDocuSignHelp.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Help;
         resources.ApplyResources(this.tsmiDocuSignHelp, "tsmiDocuSignHelp");
         this.tsmiDocuSignHelp.Name = "tsmiDocuSignHelp";
         this.tsmiDocuSignHelp.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiDocuSignOnline
         // 
         this.tsmiDocuSignOnline.Name = "tsmiDocuSignOnline";
         resources.ApplyResources(this.tsmiDocuSignOnline, "tsmiDocuSignOnline");
         this.tsmiDocuSignOnline.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // welveVioSetupToolStripMenuItem
         // 
         this.welveVioSetupToolStripMenuItem.Name = "welveVioSetupToolStripMenuItem";
         resources.ApplyResources(this.welveVioSetupToolStripMenuItem, "welveVioSetupToolStripMenuItem");
         this.welveVioSetupToolStripMenuItem.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator11
         // 
         this.toolStripSeparator11.Name = "toolStripSeparator11";
         resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
         // 
         // tsmiAbout
         // 
         this.tsmiAbout.Name = "tsmiAbout";
         resources.ApplyResources(this.tsmiAbout, "tsmiAbout");
         this.tsmiAbout.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator17
         // 
         this.toolStripSeparator17.Name = "toolStripSeparator17";
         resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
         // 
         // checkForUpdatesToolStripMenuItem
         // 
         this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
         resources.ApplyResources(this.checkForUpdatesToolStripMenuItem, "checkForUpdatesToolStripMenuItem");
         this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
         // 
         // panelMainLightBlueBackground
         // 
         resources.ApplyResources(this.panelMainLightBlueBackground, "panelMainLightBlueBackground");
         this.panelMainLightBlueBackground.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
         this.panelMainLightBlueBackground.Controls.Add(this.panelMain);
         this.panelMainLightBlueBackground.Name = "panelMainLightBlueBackground";
         // 
         // statusStrip1
         // 
         this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
         this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendingStatusImage,
            this.sendingStatusLabel,
            this.updateStatusLabel,
            this.updateProgressBar});
         resources.ApplyResources(this.statusStrip1, "statusStrip1");
         this.statusStrip1.Name = "statusStrip1";
         this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
         // 
         // sendingStatusImage
         // 
         this.sendingStatusImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.sendingStatusImage.Name = "sendingStatusImage";
         resources.ApplyResources(this.sendingStatusImage, "sendingStatusImage");
         // 
         // sendingStatusLabel
         // 
         this.sendingStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         resources.ApplyResources(this.sendingStatusLabel, "sendingStatusLabel");
         this.sendingStatusLabel.Name = "sendingStatusLabel";
         this.sendingStatusLabel.Spring = true;
         this.sendingStatusLabel.Click += new System.EventHandler(this.sendingStatusLabel_Click);
         // 
         // updateStatusLabel
         // 
         this.updateStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
         this.updateStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
         this.updateStatusLabel.DoubleClickEnabled = true;
         this.updateStatusLabel.Name = "updateStatusLabel";
         resources.ApplyResources(this.updateStatusLabel, "updateStatusLabel");
         this.updateStatusLabel.DoubleClick += new System.EventHandler(this.updateStatusLabel_DoubleClick);
         // 
         // updateProgressBar
         // 
         this.updateProgressBar.Maximum = 30;
         this.updateProgressBar.Name = "updateProgressBar";
         resources.ApplyResources(this.updateProgressBar, "updateProgressBar");
         this.updateProgressBar.Step = 3;
         this.updateProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
         this.updateProgressBar.Value = 10;
         // 
         // sendingTimer
         // 
         this.sendingTimer.Enabled = true;
         this.sendingTimer.Interval = 60000;
         this.sendingTimer.Tick += new System.EventHandler(this.sendingTimer_Tick);
         // 
         // sendingBackgroundWorker
         // 
         this.sendingBackgroundWorker.WorkerReportsProgress = true;
         this.sendingBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SendingThreadProc);
         this.sendingBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdatesFromSending);
         // 
         // autoUpdateWorker
         // 
         this.autoUpdateWorker.WorkerReportsProgress = true;
         this.autoUpdateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.autoUpdateWorker_DoWork);
         this.autoUpdateWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.autoUpdateWorker_RunWorkerCompleted);
         // 
         // topPanel
         // 
         this.topPanel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
         this.topPanel.Controls.Add(this.linkLabelSignUpNow);
         this.topPanel.Controls.Add(this.menuStrip1);
         this.topPanel.Controls.Add(this.toolStrip1);
         this.topPanel.Controls.Add(this.gradientPanelTop);
         resources.ApplyResources(this.topPanel, "topPanel");
         this.topPanel.Name = "topPanel";
         // 
         // linkLabelSignUpNow
         // 
         this.linkLabelSignUpNow.ActiveLinkColor = System.Drawing.Color.Transparent;
         this.linkLabelSignUpNow.BackColor = System.Drawing.Color.Transparent;
         this.linkLabelSignUpNow.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_SignUpNow;
         resources.ApplyResources(this.linkLabelSignUpNow, "linkLabelSignUpNow");
         this.linkLabelSignUpNow.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.linkLabelSignUpNow.Name = "linkLabelSignUpNow";
         this.linkLabelSignUpNow.MouseLeave += new System.EventHandler(this.linkLabelSignUpNow_MouseLeave);
         this.linkLabelSignUpNow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.linkLabelSignUpNow_MouseClick);
         this.linkLabelSignUpNow.MouseEnter += new System.EventHandler(this.linkLabelSignUpNow_MouseEnter);
         // 
         // toolStrip1
         // 
         this.toolStrip1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
         resources.ApplyResources(this.toolStrip1, "toolStrip1");
         this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
         this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsDDNew,
            this.tssepTB2,
            this.tsBtnMoveToFolder,
            this.tsBtnDelete,
            this.toolStripSeparator2,
            this.tsBtnSend,
            this.tssepTB3,
            this.tsbtnFind,
            this.tssepTB4,
            this.tsBtnMyAccount,
            this.tssepTB5,
            this.tsBtnHelp});
         this.toolStrip1.Name = "toolStrip1";
         // 
         // tsDDNew
         // 
         this.tsDDNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewEnvelope,
            this.tsmiNewTemplate,
            this.tsmiNewCustomTab,
            this.tsmiNewContact});
         this.tsDDNew.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Envelope;
         resources.ApplyResources(this.tsDDNew, "tsDDNew");
         this.tsDDNew.Name = "tsDDNew";
         // 
         // tsmiNewEnvelope
         // 
         this.tsmiNewEnvelope.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Envelope;
         resources.ApplyResources(this.tsmiNewEnvelope, "tsmiNewEnvelope");
         this.tsmiNewEnvelope.Name = "tsmiNewEnvelope";
         this.tsmiNewEnvelope.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiNewTemplate
         // 
         this.tsmiNewTemplate.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_PreTagged;
         this.tsmiNewTemplate.Name = "tsmiNewTemplate";
         resources.ApplyResources(this.tsmiNewTemplate, "tsmiNewTemplate");
         this.tsmiNewTemplate.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiNewCustomTab
         // 
         this.tsmiNewCustomTab.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_CustomTabs;
         this.tsmiNewCustomTab.Name = "tsmiNewCustomTab";
         resources.ApplyResources(this.tsmiNewCustomTab, "tsmiNewCustomTab");
         this.tsmiNewCustomTab.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsmiNewContact
         // 
         this.tsmiNewContact.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Contact;
         this.tsmiNewContact.Name = "tsmiNewContact";
         resources.ApplyResources(this.tsmiNewContact, "tsmiNewContact");
         this.tsmiNewContact.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tssepTB2
         // 
         this.tssepTB2.Name = "tssepTB2";
         resources.ApplyResources(this.tssepTB2, "tssepTB2");
         // 
         // tsBtnMoveToFolder
         // 
         this.tsBtnMoveToFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.tsBtnMoveToFolder.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_MoveToFolder;
         resources.ApplyResources(this.tsBtnMoveToFolder, "tsBtnMoveToFolder");
         this.tsBtnMoveToFolder.Name = "tsBtnMoveToFolder";
         this.tsBtnMoveToFolder.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tsBtnDelete
         // 
         this.tsBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         resources.ApplyResources(this.tsBtnDelete, "tsBtnDelete");
         this.tsBtnDelete.Name = "tsBtnDelete";
         this.tsBtnDelete.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // toolStripSeparator2
         // 
         this.toolStripSeparator2.Name = "toolStripSeparator2";
         resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
         // 
         // tsBtnSend
         // 
         this.tsBtnSend.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Send;
         resources.ApplyResources(this.tsBtnSend, "tsBtnSend");
         this.tsBtnSend.Name = "tsBtnSend";
         this.tsBtnSend.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tssepTB3
         // 
         this.tssepTB3.Name = "tssepTB3";
         resources.ApplyResources(this.tssepTB3, "tssepTB3");
         // 
         // tsbtnFind
         // 
         this.tsbtnFind.Checked = true;
         this.tsbtnFind.CheckOnClick = true;
         this.tsbtnFind.CheckState = System.Windows.Forms.CheckState.Checked;
         this.tsbtnFind.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Find;
         resources.ApplyResources(this.tsbtnFind, "tsbtnFind");
         this.tsbtnFind.Name = "tsbtnFind";
         this.tsbtnFind.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tssepTB4
         // 
         this.tssepTB4.Name = "tssepTB4";
         resources.ApplyResources(this.tssepTB4, "tssepTB4");
         // 
         // tsBtnMyAccount
         // 
         this.tsBtnMyAccount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.tsBtnMyAccount.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Console;
         this.tsBtnMyAccount.Name = "tsBtnMyAccount";
         resources.ApplyResources(this.tsBtnMyAccount, "tsBtnMyAccount");
         this.tsBtnMyAccount.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // tssepTB5
         // 
         this.tssepTB5.Name = "tssepTB5";
         resources.ApplyResources(this.tssepTB5, "tssepTB5");
         // 
         // tsBtnHelp
         // 
         this.tsBtnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.tsBtnHelp.Image = global::DocuSign.BraroRia.Properties.Resources.IMG_Help;
         resources.ApplyResources(this.tsBtnHelp, "tsBtnHelp");
         this.tsBtnHelp.Name = "tsBtnHelp";
         this.tsBtnHelp.Click += new System.EventHandler(this.Toolbar_Click);
         // 
         // gradientPanelTop
         // 
         this.gradientPanelTop.BorderBottom = false;
         this.gradientPanelTop.BorderColor = System.Drawing.Color.Black;
         this.gradientPanelTop.BorderLeft = false;
         this.gradientPanelTop.BorderRight = false;
         this.gradientPanelTop.BorderTop = false;
         resources.ApplyResources(this.gradientPanelTop, "gradientPanelTop");
         this.gradientPanelTop.GradientEndColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.gradientPanelTop.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
         this.gradientPanelTop.GradientStartColor = System.Drawing.SystemColors.GradientInactiveCaption;
         this.gradientPanelTop.HeaderColor = System.Drawing.Color.White;
         this.gradientPanelTop.HeaderFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
         this.gradientPanelTop.HeaderLocation = new System.Drawing.Point(3, 3);
         this.gradientPanelTop.HeaderText = global::DocuSign.BraroRia.Properties.Resources.SendingStatus_NotPerformed;
         this.gradientPanelTop.LogoFolderTab = true;
         this.gradientPanelTop.LogoFolderTabColor = System.Drawing.Color.White;
         this.gradientPanelTop.LogoImage = global::DocuSign.BraroRia.Properties.Resources.IMG_DocuSignLogo;
         this.gradientPanelTop.Name = "gradientPanelTop";
         // 
         // envelopePostProcessingWorker
         // 
         this.envelopePostProcessingWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.envelopePostProcessingWorker_DoWork);
         // 
         // accountAndWebTemplatesCheckBackgroundWorker
         // 
         this.accountAndWebTemplatesCheckBackgroundWorker.WorkerReportsProgress = true;
         this.accountAndWebTemplatesCheckBackgroundWorker.WorkerSupportsCancellation = true;
         // 
         // DocuSignPro
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.statusStrip1);
         this.Controls.Add(this.panelMainLightBlueBackground);
         this.Controls.Add(this.topPanel);
         this.MainMenuStrip = this.menuStrip1;
         this.Name = "DocuSignPro";
         this.Load += new System.EventHandler(this.DocuSignPro_Load);
         this.Shown += new System.EventHandler(this.DocuSignPro_Shown);
         this.Resize += new System.EventHandler(this.DocuSignPro_Resize);
         this.panelMain.ResumeLayout(false);
         this.splitContainerMain.Panel1.ResumeLayout(false);
         this.splitContainerMain.Panel2.ResumeLayout(false);
         this.splitContainerMain.ResumeLayout(false);
         this.panelTvNav.ResumeLayout(false);
         this.contextMenuNav.ResumeLayout(false);
         this.panelRight.ResumeLayout(false);
         this.contextMenuDetailArea.ResumeLayout(false);
         this.menuStrip1.ResumeLayout(false);
         this.menuStrip1.PerformLayout();
         this.panelMainLightBlueBackground.ResumeLayout(false);
         this.statusStrip1.ResumeLayout(false);
         this.statusStrip1.PerformLayout();
         this.topPanel.ResumeLayout(false);
         this.topPanel.PerformLayout();
         this.toolStrip1.ResumeLayout(false);
         this.toolStrip1.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

   }
}
