// MainWindow imports this namespace; nothing in it is used
namespace Galtarix.OmniPageCSDK.NET.Objects { }
