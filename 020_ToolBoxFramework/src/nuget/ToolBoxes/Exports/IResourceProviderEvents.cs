/*
 * Managed events that report resource requests, creation, changes and selection changes, each
 * tagged with a RESOURCE_TYPE.
 */
using System;

// Interface 'IResourceProviderEvents'
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
  public interface IResourceProviderEvents
  {
    event GetResourcesHandler OnGetResources;
    event ResourceCreatedHandler OnResourceCreated;
    event ResourceChangedHandler OnResourceChanged;
    event ResourceSelectionChangedHandler OnResourceSelectionChanged;

    /// <summary>
    /// Resources is passed by ref, so a handler can supply the object, and with several handlers
    /// each one sees the previous handler's assignment.
    /// </summary>
    public delegate void GetResourcesHandler(RESOURCE_TYPE Type, ref object Resources);
    public delegate void ResourceChangedHandler(RESOURCE_TYPE Type, object Resource);
    public delegate void ResourceCreatedHandler(RESOURCE_TYPE Type, object Resource);
    public delegate void ResourceSelectionChangedHandler(RESOURCE_TYPE Type, object Resource);
  }
}
