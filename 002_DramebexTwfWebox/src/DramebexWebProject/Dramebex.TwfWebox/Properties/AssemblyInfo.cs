using System.Web.UI;

[assembly: WebResource("TwfComponents.Resource.TwfGridView.js", "text/javascript")]
[assembly: WebResource("TwfComponents.Resource.TwfDefault.css", "text/css")]
[assembly: WebResource("TwfComponents.Resource.jquery_1_4_1_min.js", "text/javascript")]
