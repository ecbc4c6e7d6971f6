// The Hershey font text of the HersheyText shape lives in this namespace; EVRARIAWeldConfig.cs imports it.
namespace JalvaTor.Helpers.HersheyFonts
{
}
