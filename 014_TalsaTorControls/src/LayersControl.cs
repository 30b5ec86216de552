/*
 * Shows the controller's maps, their layers and their features as a tree built from a
 * MapTreeModel, and keeps that tree in step with the application by handling broker events for
 * maps, layers and features. User actions in the tree (selection, the Delete key, toolbar buttons,
 * context menus, drag and drop) become commands passed to Controller.Execute. A single flag, taken
 * with Lock and released with Unlock, stops a selection made in response to a broker event from
 * being sent back as a Select command by TreeView_SelectionChanged. SetController has to run
 * first, because UpdateData builds the model from the controller and most handlers use Controller
 * or m_model directly.
 */
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using TalsaTor.Interfaces;
using TalsaTor.Core;
using TalsaTor.Controls.Properties;
using EventBroker = PrideLix.EventBroker;

namespace TalsaTor.Controls
{
    public partial class LayersControl : UserControl, IControllable
    {
        /// <summary>
        /// InitializeComponent leaves HighlightDropPosition false, so it is switched on here, after
        /// the designer settings have been applied.
        /// </summary>
        public LayersControl()
        {
            InitializeComponent();

            // Enable DragnDrop highlight
            myTreeView.HighlightDropPosition = true;

            // The visible column has an empty header text, and this handler draws an icon in the
            // header instead.
            visibleTreeColumn.DrawColHeaderBg += VisibleTreeColumn_DrawColHeaderBg;
        }

        /// <summary>
        /// Returns true when the controller is unchanged, when it is cleared to null, or after a
        /// successful rebuild. Returns false only if an exception is thrown, and the exception is
        /// traced. The three context menus always receive the new controller, even when it is null.
        /// </summary>
        public bool SetController(TalsaTor.Interfaces.IController controller)
        {
            try
            {
                // Passing the same controller again skips the rebuild, so repeated calls do no
                // extra work.
                if (Controller == controller)
                    return true;

                Controller = controller;

                myMapContextMenuControl.SetController(controller);
                myLayerContextMenuControl.SetController(controller);
                myFeatureContextMenuControl.SetController(controller);

                // With a null controller the tree keeps whatever model it already has, because
                // there are no maps to build from.
                if (Controller == null) 
                    return true;

                UpdateData();
                UpdateUI();

                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError("LayersControl.Initialize: Error initialiizing:\r\n{0}", e);
                return false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IController Controller { get; internal set; }

        /// <summary>
        /// Maps the selection to a layer: a selected map gives its active layer, which may be null.
        /// A selected layer gives itself. A selected feature gives the layer the controller finds
        /// for it.
        /// </summary>
        private ILayer CurrentLayer
        {
            get
            {
                switch (SelectedObject)
                {
                    case IMap _map: 
                        return _map.Layers.Active;
                    case ILayer _layer:
                        return _layer;
                    case IFeature _feature:
                        return Controller.Maps.FindLayer(_feature);
                    default:  
                        return null;
                }
            }
        }

        /// <summary>
        /// The map that owns the selection, found the same way as CurrentLayer. The result is null
        /// when a selected feature's layer cannot be found.
        /// </summary>
        private IMap CurrentMap
        {
            get
            {
                switch (SelectedObject)
                {
                    case IMap _map:
                        return _map;
                    case ILayer _layer:
                        return _layer.Map;
                    case IFeature _feature:
                        return Controller.Maps.FindLayer(_feature)?.Map;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// For a map or layer selection, returns the first feature with IsSelected in that layer,
        /// or in the map's active layer. It returns null when the layer is not an
        /// IFeatureContainer.
        /// </summary>
        private IFeature CurrentFeature
        {
            get
            {
                switch (SelectedObject)
                {
                    case IMap _map:
                        var _activeLayer = _map.Layers.Active;
                        if (_activeLayer == null) return null;
                        return (_activeLayer is IFeatureContainer)
                            ? (_activeLayer as IFeatureContainer).Find(x => x.IsSelected)
                            : null;
                    case ILayer _layer:
                        return (_layer is IFeatureContainer) 
                            ? (_layer as IFeatureContainer).Find(x => x.IsSelected) 
                            : null;
                    case IFeature _feature:
                        return _feature;
                    default: 
                        return null;
                }
            }
        }

        /// <summary>
        /// Unwraps the Tag of the selected tree node into the map, layer or feature it wraps. Every
        /// Current* property and UpdateUI build on this value.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                switch (myTreeView.SelectedNode?.Tag)
                {
                    case MapNode _mn: return _mn.Map;
                    case LayerNode _ln: return _ln.Layer;
                    case FeatureNode _fn: return _fn.Feature;
                    default: return null;
                }
            }
        }

        /// <summary>
        /// Holds the flag while it selects the new map node, so the selection change does not issue
        /// a SelectMap command back to the controller.
        /// </summary>
        [EventBroker.EventSubscription("event:Map/Added", Order = 5)]
        public void MapAdded(object sender, MapEventArgs e)
        {
            if (IsDisposed)
                return;

            if (!Lock()) return;
            try
            {
                myTreeView.BeginUpdate();

                // A null node means the model did not add the map. The finally block still
                // releases the flag and ends the update.
                var _node = m_model.Add(new MapNode(e.Map, Controller));
                if (_node == null)
                    return;

                // The new map becomes the selected and expanded row, so its layers are shown at
                // once.
                myTreeView.SelectedNode = myTreeView.FindNodeByTag(_node);
                myTreeView.SelectedNode?.Expand();
                UpdateUI();
            }
            catch (Exception _e)
            {
                Trace.TraceError("LayersControl.MapAdded: Error adding map node:\r\n{0}", _e);
            }
            finally
            {
                Unlock();
                myTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Removes the map's root node. A map that has no node is ignored.
        /// </summary>
        [EventBroker.EventSubscription("event:Map/Removed", Order = 5)]
        public void MapRemoved(object sender, MapEventArgs e)
        {
            if (IsDisposed)
                return;

            try
            {
                myTreeView.BeginUpdate();

                var _node = m_model.FindNode<MapNode>(e.Map);
                if (_node == null) return;

                m_model.Nodes.Remove(_node);
                UpdateUI();
            }
            catch (Exception _e)
            {
                Trace.TraceError("LayersControl.MapRemoved: Error removing map node:\r\n{0}", _e);
            }
            finally
            {
                myTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Lets the map node refresh its displayed values. A map that has no node is ignored.
        /// </summary>
        [EventBroker.EventSubscription("event:Map/Changed", Order = 5)]
        public void MapChanged(object sender, MapEventArgs e)
        {
            if (IsDisposed)
                return;

            try
            {
                myTreeView.BeginUpdate();

                m_model.FindNode<MapNode>(e.Map)?.Changed();
            }
            catch (Exception _e)
            {
                Trace.TraceError("LayersControl.MapChanged: Error updating map node:\r\n{0}", _e);
            }
            finally
            {
                myTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Mirrors the controller's active map into the tree. If the event's map is the active one,
        /// it is selected; otherwise the selection is cleared. If the flag is already held, the
        /// whole event is ignored.
        /// </summary>
        [EventBroker.EventSubscription("event:Map/Active", Order = 5)]
        public void MapActive(object sender, MapEventArgs e)
        {
            if (!Lock()) return;

            myTreeView.BeginUpdate();

            if (e.Map == Controller.Maps.Active)
                SelectNodeByItem(e.Map);
            else myTreeView.SelectedNode = null;
            
            Unlock();
            myTreeView.EndUpdate();

            UpdateUI();
        }

        /// <summary>
        /// Inserts the layer under its map's node and then selects it. If the map has no node,
        /// nothing is inserted, and SelectNodeByItem finds no node and does nothing.
        /// </summary>
        [EventBroker.EventSubscription("event:Map/Layer/Added", Order = 5)]
        public void LayerAdded(object sender, LayerEventArgs e)
        {
            if (IsDisposed)
                return;

            try
            {
                myTreeView.BeginUpdate();

                m_model.FindNode<MapNode>(e.Layer.Map)?.Insert(e.Layer);
                SelectNodeByItem(e.Layer);
            }
            catch (Exception _e)
            {
                Trace.TraceError("LayersControl.LayerAdded: Error adding layer node:\r\n{0}", _e);
            }
            finally
            {
                myTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// The node is removed from its parent's child list. A node without a parent is left in
        /// place.
        /// </summary>
        [EventBroker.EventSubscription("event:Map/Layer/Removed", Order = 5)]
        public void LayerRemoved(object sender, LayerEventArgs e)
        {
            if (IsDisposed)
                return;

            try
            {
                myTreeView.BeginUpdate();

                var _node = m_model.FindNode<LayerNode>(e.Layer);
                if (_node == null) return;

                var _parent = _node.Parent;
                if (_parent == null) return;

                _parent.Nodes.Remove(_node);
            }
            catch (Exception _e)
            {
                Trace.TraceError("LayersControl.LayerRemoved: Error removing layer node:\r\n{0}", _e);
            }
            finally
            {
                myTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Refreshes the displayed values of the layer's node. A layer that has no node is ignored.
        /// </summary>
        [EventBroker.EventSubscription("event:Map/Layer/Changed", Order = 6)]
        public void LayerChanged(object sender, LayerEventArgs e)
        {
            if (IsDisposed)
                return;

            try
            {
                myTreeView.BeginUpdate();

                m_model.FindNode<LayerNode>(e.Layer)?.Changed();
            }
            catch (Exception _e)
            {
                Trace.TraceError("LayersControl.LayerChanged: Error updating layer node:\r\n{0}", _e);
            }
            finally
            {
                myTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// An active layer makes its map the controller's active map and selects the layer's row.
        /// An inactive layer clears the selection, and a null layer only refreshes the toolbar. If
        /// setting Maps.Active raises Map/Active synchronously, MapActive sees the held flag and
        /// returns.
        /// </summary>
        [EventBroker.EventSubscription("event:Map/Layer/Active", Order = 5)]
        public void LayerActive(object sender, LayerEventArgs e)
        {
            if (!Lock()) return;
            try
            {
                if (e.Layer != null)
                {
                    if (e.Layer.IsActive)
                    {
                        Controller.Maps.Active = e.Layer.Map;
                        SelectNodeByItem(e.Layer);
                    }
                    else
                        myTreeView.SelectedNode = null;
                }

                UpdateUI();
            }
            catch (Exception _e)
            {
                Trace.TraceError("LayersControl.LayerActive: Error:\r\n{0}", _e);
            }
            finally
            {
                Unlock();
            }
        }

        /// <summary>
        /// The layer node for the container is rebuilt with Update instead of having a single
        /// feature node inserted. A container that has no node is ignored.
        /// </summary>
        [EventBroker.EventSubscription("event:Map/Layer/Feature/Added", Order = 5)]
        public void FeatureAdded(object sender, FeatureLayerEventArgs e)
        {
            if (IsDisposed)
                return;
            if (!Lock()) return;
            try
            {
                myTreeView.BeginUpdate();

                var _node = m_model.FindNode<LayerNode>(e.Container);
                if (_node == null)
                    return;

                _node.Update();
            }
            catch (Exception _e)
            {
                Trace.TraceError("LayersControl.FeatureAdded: Error:\r\n{0}", _e);
            }
            finally
            {
                Unlock();
                myTreeView.EndUpdate();
            }
        }

        [EventBroker.EventSubscription("event:Map/Layer/Feature/Removed", Order = 5)]
        public void FeatureRemoved(object sender, FeatureLayerEventArgs e)
        {
            if (IsDisposed)
                return;

            try
            {
                myTreeView.BeginUpdate();

                // When the removed feature's node has a parent, only that parent is refreshed.
                // Otherwise the whole tree is rebuilt.
                var _node = m_model.FindNode<FeatureNode>(e.Feature);
                if (_node == null || _node.Parent == null)
                    UpdateData();
                else
                    _node.Parent.Update();
            }
            catch (Exception _e)
            {
                Trace.TraceError("LayersControl.FeatureRemoved: Error:\r\n{0}", _e);
            }
            finally
            {
                myTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Update rebuilds the feature node's contents, and Changed then tells the tree to redraw
        /// it. Both are skipped when the feature has no node.
        /// </summary>
        [EventBroker.EventSubscription("event:Map/Layer/Feature/Changed", Order = 6)]
        public void FeatureChanged(object sender, FeatureLayerEventArgs e)
        {
            if (IsDisposed)
                return;

            myTreeView.BeginUpdate();

            var _node = m_model.FindNode<FeatureNode>(e.Feature);
            if (_node != null)
                _node.Update();
            _node?.Changed();

            myTreeView.EndUpdate();
        }
        /// <summary>
        /// Moves the tree selection to follow a feature's selection state. The flag stops the
        /// resulting SelectionChanged from issuing a command back. A null feature, or an event
        /// arriving while the flag is held, changes nothing.
        /// </summary>
        [EventBroker.EventSubscription("event:Map/Layer/Feature/SelectionChanged", Order = 5)]
        public void FeatureSelectionChanged(object sender, FeatureLayerEventArgs e)
        {
            if (!Lock()) 
                return;

            if (e.Feature == null)
            {
                Unlock();
                return;
            }

            // A feature that was deselected puts the selection on its container, so the layer row
            // is highlighted instead of the feature.
            var newSelection = (e.Feature.IsSelected == false) ? e.Container : (object)e.Feature;

            SelectNodeByItem(newSelection);

            Unlock();
        }

        /// <summary>
        /// Each time the control becomes visible, the tree is rebuilt and the active layer is
        /// reselected. Controller must be set by then, because GetActiveLayer is called on it
        /// directly.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!Visible) 
                return;

            UpdateData();
            UpdateUI();
            SelectNodeByItem(Controller.GetActiveLayer());
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            // Scale factors accumulate across calls. For example, scaling twice by 1.5 gives a
            // running factor of 2.25, and that product is what the columns are scaled by.
            CurrentScaleFactor = new SizeF(CurrentScaleFactor.Width * factor.Width, CurrentScaleFactor.Height * factor.Height);
            myTreeView.ScaleColumns(CurrentScaleFactor);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The name column takes whatever width the other columns leave. For example, if the
            // other columns total 85 and the client width is 612, the name column becomes 527.
            var width = myTreeView.Columns.Sum(c => c.Width) - nameTreeColumn.Width;
            nameTreeColumn.Width = myTreeView.ClientSize.Width-width;
        }

        /// <summary>
        /// Delete issues a close or remove command for the selected map, layer or feature. The key
        /// is still passed to the base class afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Delete))
            {
                switch (SelectedObject)
                {
                    case IMap _map:
                        Controller.Execute(new TalsaTor.Core.CloseMap(_map));
                        break;
                    case ILayer _layer:
                        Controller.Execute(new TalsaTor.Core.RemoveLayer(_layer, true));
                        break;
                    case IFeature _feature:
                        // The feature's container is passed as null here.
                        Controller.Execute(new TalsaTor.Core.RemoveFeature(feature: _feature, container: null));
                        break;
                    default:
                        break;
                }

            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Refresh rebuilds the whole model, so nodes are recreated and only the map roots are
        /// re-expanded.
        /// </summary>
        private void RefreshButton_Click(object sender, EventArgs e) => UpdateData();
        private void AddLayerButton_Click(object sender, EventArgs e) => Controller.Execute(new PromptForLayer());
        /// <summary>
        /// Adds a new GroupLayer with a null destination.
        /// </summary>
        private void AddFolderButton_Click(object sender, EventArgs e) => Controller.Execute(new TalsaTor.Core.AddLayer(new GroupLayer(), null, false, false, true));
        /// <summary>
        /// Remove, Properties and Zoom act on CurrentLayer. UpdateUI disables these buttons when
        /// there is no layer for them to act on.
        /// </summary>
        private void RemoveLayerButton_Click(object sender, EventArgs e) => Controller.Execute(new TalsaTor.Core.RemoveLayer(CurrentLayer, true));
        private void LayerPropertiesMenuItem_Click(object sender, EventArgs e) => Controller.Execute(new ShowLayerProperties(CurrentLayer));
        private void ZoomToLayerExtentsMenuItem_Click(object sender, EventArgs e) => Controller.Execute(new TalsaTor.Core.ZoomToLayerExtents(CurrentLayer));

        private void VisibleTreeColumn_DrawColHeaderBg(object sender, DrawColHeaderBgEventArgs e)
        {
            // Note: The button drawn as background for the column headers is very small by default. The 28 pixels high
            //       header produced in the designer worked quite well to fit the button in the vertical direction.
            ControlHelper.DrawColumnHeaderIcon(e.Graphics, e.Bounds, Resources.Visible_24x);
            // Marking the event handled stops the default header background from being drawn over
            // the icon.
            e.Handled = true;
        }

        /// <summary>
        /// Turns a selection made by the user into a Select command for the map, layer or feature.
        /// When the flag is held because an event handler changed the selection, no command is
        /// issued.
        /// </summary>
        private void TreeView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (!Lock()) return;

                switch (SelectedObject)
                {
                    case IMap _map:
                        Controller.Execute(new TalsaTor.Core.SelectMap(_map));
                        break;
                    case ILayer _layer:
                        Controller.Execute(new TalsaTor.Core.SelectLayer(_layer));
                        break;
                    case IFeature _feature:
                        Controller.Execute(new TalsaTor.Core.SelectFeature(_feature));
                        break;
                    default: 
                        break;
                }

                UpdateUI();
                // Redraws the control so the full-row selection colors and the toolbar state match
                // the new selection.
                Refresh();
            }
            catch (Exception _e)
            {
                Trace.TraceError("LayersControl.TreeView_SelectionChanged: error:\r\n{0}", _e);
            }
            finally
            {
                Unlock();
            }
        }

        private void TreeView_NodeMouseClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            // A right click anywhere on a row, or a left click on the menu icon in the last
            // column, opens the menu for that row.
            if (e.Button == MouseButtons.Right || (e.Button == MouseButtons.Left && e.Control == menuNodeIcon))
                ShowMenu(e);
        }

        private void TreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Show visible feedback as the user drags the tree node
            myTreeView.DoDragDropSelectedNodes(DragDropEffects.Move);
        }

        /// <summary>
        /// Files dropped from outside are handled first. For a node drop, _source holds the node
        /// under the cursor and _moved holds the first dragged node; any other dragged nodes are
        /// ignored.
        /// </summary>
        private void TreeView_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    DropFiles(e);
                    return;
                }

                if (!e.Data.GetDataPresent(typeof(TreeNodeAdv[]))) return;
                // Nothing happens when there is no node under the drop point.
                if (myTreeView.DropPosition.Node == null) return;
                // The target node
                var _source = myTreeView.DropPosition.Node.Tag as BaseNode;
                if (_source == null) return;

                // dragged here
                var _target = (e.Data.GetData(typeof(TreeNodeAdv[]))) as TreeNodeAdv[];
                if (_target.Length == 0 || _target[0].Tag == null) return;

                // dragged this
                var _moved = _target[0].Tag as BaseNode;
                if (_moved == null) return;

                // Do not allow move onto self
                if (_source == _moved) return;

                // moving a MAP?
                if (_source.Item is IMap _sourceMap && _moved.Item is IMap _movedMap)
                {
                    // The map is removed before the insert index is computed, so the index counts
                    // the list without it. For example, with maps [A,B,C] and A dropped after C:
                    // removing A gives [B,C], IndexOf(C) is 1, plus 1 for After gives 2, and the
                    // result is [B,C,A]. Inside counts the same as Before.
                    Controller.Maps.Remove(_movedMap);

                    // Now reinsert at the correct position
                    var insert = Controller.Maps.IndexOf(_sourceMap) + (myTreeView.DropPosition.Position == NodePosition.After ? 1 : 0);
                    Controller.Maps.Insert(insert, _movedMap);
                    UpdateData();
                }

                // moving a LAYER?
                if (_source.Item is ILayer _sourceLayer && _moved.Item is ILayer _movedLayer)
                {
                    // Remove Layer
                    Controller.Execute(new TalsaTor.Core.RemoveLayer(_movedLayer, true));

                    // Dropping inside a layer container appends the layer to that container and
                    // expands the target node. Any other position inserts the layer beside the
                    // target in the target's parent.
                    if (myTreeView.DropPosition.Position == NodePosition.Inside && _source.Item is ILayerContainer _container)
                    {
                        Controller.Execute(new TalsaTor.Core.AddLayer(_movedLayer, _container, false, false, false));
                        // ensure the new layer is visible
                        myTreeView.DropPosition.Node.IsExpanded = true;
                    }
                    else
                    {
                        // A target layer without a parent cancels the move, after the moved layer
                        // has already been removed.
                        var _parent = _sourceLayer.Parent;
                        if (_parent == null) return;

                        // insert at the insertion point
                        var _index = _parent.IndexOf(_sourceLayer);
                        if (_parent is MapNode) _index--;
                        var _pos = myTreeView.DropPosition.Position == NodePosition.After ? 1 : 0;
                        // Because the moved layer was removed first, the index reflects the list
                        // without it. For example, a target at index 2 with After gives an insert
                        // position of 3.
                        Controller.Execute(new TalsaTor.Core.InsertLayer(_movedLayer, _parent, _index + _pos));                                           
                    }

                }
                // move a feature
                else if (_source.Item is IFeature _destinationFeature && _moved.Item is IFeature _movedFeature)
                {
                    // Dropping a feature on another feature places it before or after that feature
                    // within the target's container.
                    MoveFeature(_destinationFeature, _movedFeature, myTreeView.DropPosition.Position);
                }

                // drop a feature onto a layer
                else if (_source.Item is ILayer _destinationLayer && _moved.Item is IFeature _movedFeature2)
                {
                    // Dropping a feature on a layer is handled by MoveFeature's container branch.
                    MoveFeature(_destinationLayer, _movedFeature2, myTreeView.DropPosition.Position);
                }
            }
            catch (Exception _e)
            {
                Trace.TraceError("LayersControl.TreeView_DragDrop: error:\r\n{0}", _e);
            }
        }

        /// <summary>
        /// On a feature container, Inside and After insert the feature at index 0, and Before
        /// appends it with AddFeature. On a feature, the feature is placed next to it within its
        /// container. The moved feature is selected at the end, unless no container was found.
        /// </summary>
        private void MoveFeature(object destination, IFeature movedFeature, NodePosition position)
        {
            // Layer? Add to end of layer
            if (destination is IFeatureContainer feature_container)
            {
                Controller.Execute(new TalsaTor.Core.RemoveFeature(movedFeature, null, false));
                if (position == NodePosition.Inside || position == NodePosition.After)
                    Controller.Execute(new TalsaTor.Core.InsertFeature(movedFeature, feature_container, 0));
                else if (position == NodePosition.Before)
                    Controller.Execute(new TalsaTor.Core.AddFeature(movedFeature, feature_container));
            }

            // Feature, need to insert before or after
            else if (destination is IFeature destinationFeature)
            {
                // If no container is found, the method returns before the feature is removed, so
                // nothing changes.
                var _parent = Controller.Maps.FindContainer(destinationFeature);
                if (_parent == null) 
                    return;

                Controller.Execute(new TalsaTor.Core.RemoveFeature(movedFeature, null, false));
                var _index = _parent.IndexOf(destinationFeature);
                var _add = position == NodePosition.Before ? 0 : 1;
                // For example, with [f0,f1,f2] and f0 dropped after f2: after removal the list is
                // [f1,f2], IndexOf(f2) is 1, plus 1 gives 2, and the result is [f1,f2,f0].
                Controller.Execute(new TalsaTor.Core.InsertFeature(movedFeature, _parent, _index + _add));
            }
            Controller.Execute(new TalsaTor.Core.SelectFeature(movedFeature));
        }

        /// <summary>
        /// Sets the drag effect that DragDrop relies on, and accepts any file drop. The order of
        /// checks matters: a layer container is tested before the general layer-on-layer case.
        /// Because of that, a drop onto a container is always checked for cycles.
        /// </summary>
        private void TreeView_DragOver(object sender, DragEventArgs e)
        {
            if(e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = e.AllowedEffect;
                return;
            }

            if (myTreeView.DropPosition.Node == null) return;

            if (!e.Data.GetDataPresent(typeof(TreeNodeAdv[]))) return;
            // Destination node
            var _destinationNode = myTreeView.DropPosition.Node.Tag as BaseNode;
            if (_destinationNode == null) return;

            // the data getting dragged
            var _dragged = e.Data.GetData(typeof(TreeNodeAdv[])) as TreeNodeAdv[];
            if (_dragged.Length == 0) return;

            // node getting dragged
            var _draggedNode = _dragged[0].Tag as BaseNode;
            if (_draggedNode == null) return;

            if (_destinationNode == _draggedNode)
            {
                e.Effect = DragDropEffects.None;
            }
            // Allow drop if we are moving a Layer to a LayerContainer (MapNode)
            else if (_destinationNode.Item is ILayerContainer && _draggedNode.Item is ILayer)
            {
                // For Inside the new parent is the node under the cursor, otherwise it is that
                // node's parent. A node dropped into itself or its own subtree is rejected.
                Aga.Controls.Tree.TreeNodeAdv _parent = myTreeView.DropPosition.Node;
                if (myTreeView.DropPosition.Position != Aga.Controls.Tree.NodePosition.Inside)
                    _parent = _parent.Parent;
                if (!CheckNodeParent(_parent, _dragged[0]))
                    e.Effect = DragDropEffects.None;
                else
                    e.Effect = e.AllowedEffect;
            }
            // Allow drop if we are moving on Feature to Object Layer
            else if ((_destinationNode.Item is IFeatureContainer) && (_draggedNode.Item is IFeature))
            {
                // A feature dragged onto its own container returns without setting an effect.
                if (_draggedNode.Parent == _destinationNode) return;
                e.Effect = e.AllowedEffect;
            }
            else if (_destinationNode.Item is IFeature && _draggedNode.Item is IFeature)
                e.Effect = e.AllowedEffect;
            else if (_destinationNode.Item is ILayer && _draggedNode.Item is ILayer)
                e.Effect = e.AllowedEffect;

            // Allow drop if we are moving a Map
            else if (_destinationNode.Item is IMap && _draggedNode.Item is IMap)
                e.Effect = e.AllowedEffect;

            // Dont allow drop on any other node
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Enables toolbar buttons to match the selection. Add Layer and Add Folder need a map.
        /// Remove needs a selected layer that is not read-only, Properties needs a layer whose
        /// ShowProperties is set, and Zoom needs a selected layer.
        /// </summary>
        private void UpdateUI()
        {
            bool layerSelected = SelectedObject is ILayer;
            myAddLayerButton.Enabled = CurrentMap != null;
            myAddFolderButton.Enabled = CurrentMap != null;
            myRemoveLayerButton.Enabled = layerSelected && CurrentLayer.IsReadOnly != true;
            myLayerOptionsButton.Enabled = CurrentLayer != null && CurrentLayer.ShowProperties;
            zoomToExtentsButton.Enabled = layerSelected;
        }

        /// <summary>
        /// Walks upward from the proposed parent to the root and returns false if the dragged node
        /// is found on that path. A null parent returns true.
        /// </summary>
        private bool CheckNodeParent(Aga.Controls.Tree.TreeNodeAdv parent, Aga.Controls.Tree.TreeNodeAdv node)
        {
            while (parent != null)
            {
                if (node == parent)
                    return false;
                parent = parent.Parent;
            }
            return true;
        }

        /// <summary>
        /// The menu type follows the clicked node's tag, but the map, layer or feature shown in the
        /// menu comes from the current selection. No menu is shown for any other tag.
        /// </summary>
        private void ShowMenu(TreeNodeAdvMouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            p.Y += 35;

            switch (e.Node.Tag)
            {
                case MapNode _node: 
                    myMapContextMenuControl.Show(CurrentMap, this, p);
                    break;
                case LayerNode _node: 
                    ShowLayerContextMenu(p);
                    break;
                case FeatureNode _node: 
                    myFeatureContextMenuControl.Show(CurrentFeature, this, p);
                    break;
            }
        }

        /// <summary>
        /// A layer that implements ISupportMenu supplies its own context menu, which replaces the
        /// shared layer menu.
        /// </summary>
        private void ShowLayerContextMenu(Point p)
        {
            if (CurrentLayer == null)
                return;

            if (CurrentLayer is ISupportMenu menu)
                menu.ContextMenu.Show(this, p);
            else
                myLayerContextMenuControl.Show(CurrentLayer, this, p);
        }

        /// <summary>
        /// Selects the row for a map, layer or feature and brings it into view. Null items, items
        /// without a node, and the row already selected are skipped; skipping the selected row
        /// avoids raising another selection change. Errors are traced and not rethrown.
        /// </summary>
        private void SelectNodeByItem(object obj)
        {
            try
            {
                if (IsDisposed || obj == null)
                    return;

                var node = myTreeView.FindNodeByItem(obj);
                if (node == null) return;
                if (myTreeView.SelectedNode == node)
                    return;
                myTreeView.EnsureVisible(node);
                myTreeView.SelectedNode = node;
            }
            catch (Exception e)
            {
                Trace.TraceError("LayersControl.SelectNodeByItem: Error setting layer node active:\r\n{0}", e);
            }
        }

        /// <summary>
        /// The assignment also serves as the return value, so a successful lock returns true. A
        /// second caller gets false until Unlock runs.
        /// </summary>
        private bool Lock()
        {
            if (m_lock) 
                return false;

            return (m_lock = true);
        }

        private void Unlock() => m_lock = false;

        /// <summary>
        /// Null until UpdateData first runs, and replaced as a whole on every rebuild.
        /// </summary>
        private MapTreeModel m_model;
        /// <summary>
        /// True while a handler is changing the selection or issuing commands. Handlers that find
        /// it set return early.
        /// </summary>
        private bool m_lock = false;
        /// <summary>
        /// The running product of every scale factor applied so far.
        /// </summary>
        private SizeF CurrentScaleFactor = new SizeF(1f, 1f);

        /// <summary>
        /// Builds a new model from Controller.Maps and assigns it, which replaces every tree node.
        /// Afterwards only the nodes tagged as maps are expanded.
        /// </summary>
        private void UpdateData()
        {
            if (Controller == null) 
                return;

            // Add Tree Root node
            m_model = new MapTreeModel(Controller.Maps, Controller);
            myTreeView.Model = m_model;

            // expand maps at the root
            myTreeView.AllNodes
                .Where(x => x.Tag is MapNode)
                .ToList()
                .ForEach(x => x.Expand());
        }

        /// <summary>
        /// Opens dropped files into the current layer if it is a layer container, otherwise into
        /// its parent. The destination is null when there is no current layer.
        /// </summary>
        private void DropFiles(DragEventArgs e)
        {
            var drop_layer = (CurrentLayer != null && CurrentLayer is ILayerContainer)
                ? CurrentLayer as ILayerContainer
                : CurrentLayer?.Parent;

            Controller.Execute(new OpenFiles(filenames: (string[])e.Data.GetData(DataFormats.FileDrop, false),
                destination: drop_layer,
                favorMaps: true));
        }
    }
}
