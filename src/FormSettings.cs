/*
 * Keeps a form's layout across runs through PortableSettingsProvider, as a component dropped on
 * the form. The five boolean properties pick what is kept, and each setter calls Register, which
 * does nothing until HostForm is set and the code is not in design mode; from then on every change
 * hands the form and the new combined HandleFormType to PortableSettingsProvider.HandleForm. In
 * the designer, assigning Site makes the root form the HostForm. ListViews and SplitContainers
 * also get a HandleControlIgnore property, whose state is kept in a local list and passed on to
 * the provider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Design;
using System.ComponentModel.Design;

/// <summary>
/// This class provides a <see cref="IExtenderProvider"/> for the
/// <see cref="FormSettings"/> component.
/// </summary>
/// 	<seealso cref="FormSettings"/>
[ProvideProperty("HandleControlIgnore", typeof(Control))]
public class FormSettings : Component, IExtenderProvider
{
    #region IExtenderProvider Members
    #region Properties

    /// <summary>
    /// Controls whose HandleControlIgnore is true; GetHandleControlIgnore reads this list, and
    /// SetHandleControlIgnore keeps it in step with the provider.
    /// </summary>
    List<Control> ignoreControls = new List<Control>();
    private bool handleListViews = false;
    /// <summary>
    /// Gets or sets <see cref="HandleFormType.ListView"/> for extender provider. (Default = false)
    /// </summary>
    [DefaultValue(false)]
    public bool HandleListViews
    {
        get { return handleListViews; }
        set { handleListViews = value;
        Register();
        }
    }

    private bool handleSplitContainers = false;
    /// <summary>
    /// Gets or sets <see cref="HandleFormType.SplitContainer"/> for extender provider. (Default = false)
    /// </summary>
    [DefaultValue(false)]
    public bool HandleSplitContainers
    {
        get { return handleSplitContainers; }
        set { handleSplitContainers = value;
        Register();
        }
    }
    private bool handleFormSize = true;
    /// <summary>
    /// Gets or sets FormType.Size for extender provider. (Default = true)
    /// </summary>
    [DefaultValue(true)]
    public bool HandleformSize
    {
        get { return handleFormSize; }
        set { handleFormSize = value;
        Register();
        }
    }

    
    private bool handleFormPosition = true;
    /// <summary>
    /// Gets or sets FormType.Position for extender provider. (Default = true) 
    /// </summary>
    [DefaultValue(true)]
    public bool HandleFormPosition
    {
        get { return handleFormPosition; }
        set { handleFormPosition = value;
        Register();
        }
    }
    
    private bool handleFormWindowstate = true;
    /// <summary>
    /// Gets or sets FormType.Windowstate for extender provider. (Default = true)
    /// </summary>
    [DefaultValue(true)]
    public bool HandleFormWindowstate
    {
        get { return handleFormWindowstate; }
        set { handleFormWindowstate = value;
        Register();
        }
    }

    /// <summary>
    /// Hidden from the property grid; it is set by the Site setter when the designer's root
    /// component is a Form.
    /// </summary>
    private System.Windows.Forms.Form hostForm;
    [Browsable(false)]
    public System.Windows.Forms.Form HostForm
    {
        get { return hostForm; }
        set { hostForm = value;
        Register();
        }
    }
    #endregion

    #region Ignore Control
    public bool GetHandleControlIgnore(Control ctrl)
    {
        return ignoreControls.Contains(ctrl);
    }

    /// <summary>
    /// Only a change is acted on: true adds the control and tells the provider, false removes it
    /// and tells the provider, and setting the value it already has does neither, so the provider
    /// is never told twice.
    /// </summary>
    public void SetHandleControlIgnore(Control ctrl, bool value)
    {
        if (!ignoreControls.Contains(ctrl))
            if (value)
            {
                ignoreControls.Add(ctrl);
                IgnoreControl(ctrl);
            }
        if (ignoreControls.Contains(ctrl))
            if (!value)
            {
                ignoreControls.Remove(ctrl);
                UnIgnoreControl(ctrl);
            }
    }
    #endregion
    #region Site Property
    /// <summary>
    /// The designer assigns Site when the component is placed; a null site, as on removal, stops
    /// here.
    /// </summary>
    public override ISite Site
    {
        get
        {
            return base.Site;
        }
        set
        {
            base.Site = value;

            if (value == null)
                return;

            // Setting HostForm here calls Register, which then skips the provider call because
            // DesignMode is true.
            if (DesignMode)
            {
                IDesignerHost host = value.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (host != null)
                {
                    IComponent rootComponent = host.RootComponent;
                    if (rootComponent is Form)
                        this.HostForm = rootComponent as Form;
                }
            }
        }
    }
    #endregion
    #endregion
    #region Constructor
    /// <summary>
    /// Adding to the container makes this component part of it, so it is disposed together with the
    /// container's other components.
    /// </summary>
    public FormSettings(System.ComponentModel.IContainer container)
        : base()
    {
        container.Add(this);
    }
    #endregion
    #region Public Methods

    /// <summary>
    /// Builds the flags from the fields; with the defaults (size, position and window state true,
    /// the others false) the form is passed with Size | Position | Windowstate.
    /// </summary>
    private void Register()
    {
        if (hostForm != null && !DesignMode)
        {
            HandleFormType t = HandleFormType.None;
            if (handleFormSize)
                t |= HandleFormType.Size;
            if (handleFormPosition)
                t |= HandleFormType.Position;
            if (handleFormWindowstate)
                t |= HandleFormType.Windowstate;
            if (handleListViews)
                t |= HandleFormType.ListView;
            if (handleSplitContainers)
                t |= HandleFormType.SplitContainer;
            PortableSettingsProvider.HandleForm(hostForm, t);
        }
    }


    public void IgnoreControl(Control ctrl)
    {
        PortableSettingsProvider.IgnoreControl(ctrl);
    }

    public void UnIgnoreControl(Control ctrl)
    {
        PortableSettingsProvider.UnIgnoreControl(ctrl);
    }

    #endregion
    #region IExtenderProvider Members

    /// <summary>
    /// Only ListView and SplitContainer controls show the HandleControlIgnore property.
    /// </summary>
    public bool CanExtend(object extendee)
    {
        return ((extendee is ListView || extendee is SplitContainer));
    }

    #endregion
}
