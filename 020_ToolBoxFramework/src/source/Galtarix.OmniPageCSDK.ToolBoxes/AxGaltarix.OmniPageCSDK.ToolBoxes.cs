// The namespace that aximp gives its generated wrappers; three files name it in a using and use none of its types
namespace AxGaltarix.OmniPageCSDK.ToolBoxes {
}
