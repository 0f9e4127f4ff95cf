/*
 * Builds, in code rather than XAML, the visual cell that shows one package on PackagePage: a
 * bordered card with name and price, a description, rows of numeric features, rows for
 * weekend-only or working-day-only use, and a footer with service point and partner.
 * CreatePackageCell puts the whole tree together and uses the small static factories below for the
 * repeated feature rows, value labels and captions. None of these methods keep state. Each call
 * returns a new view tree whose bindings read from whatever object becomes the cell's
 * BindingContext.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Scooter.SharedLib.Controls;
using Scooter.SharedLib.Models;
using Scooter.SharedLib.Services;
using Xamarin.Forms;

namespace Scooter.SharedLib.Views.Pages
{
	public partial class PackagePage : ContentPage
	{
		/// <summary>
		/// Each call makes a separate set of controls, so cells never share views. The binding
		/// paths are plain strings, so a renamed model property is not caught at compile time and
		/// that label just stays empty.
		/// </summary>
		private static ViewCell CreatePackageCell ()
		{
			var nameLabel = new Label
			{
				TextColor = Color.Black,
				LineBreakMode = LineBreakMode.NoWrap,
				FontSize = 18,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				TextDecorations = TextDecorations.Underline
			};
			nameLabel.SetBinding (Label.TextProperty, "Name");

			var priceLabel = new Label
			{
				TextColor = Color.Black,
				LineBreakMode = LineBreakMode.NoWrap,
				FontSize = 20,
				HorizontalOptions = LayoutOptions.EndAndExpand
			};
			priceLabel.SetBinding (Label.TextProperty, "GrossPrice");

			var headerLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { nameLabel, priceLabel }
			};

			var descriptionLabel = new Label
			{
				TextColor = Color.DarkGray,
				LineBreakMode = LineBreakMode.WordWrap,
				FontSize = 12,
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			descriptionLabel.SetBinding (Label.TextProperty, "Description");

			var descriptionLayout = new StackLayout
			{
				Padding = new Thickness (0),
				Margin = new Thickness (0),
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Children = { descriptionLabel }
			};

			var spacer = new StackLayout
			{
				HeightRequest = 5
			};

			// The free-minutes and discount rows are shown or hidden by boolean properties on the
			// bound item. The expiry and device-count rows below have no visibility binding, so
			// they always show.
			var freeMinutesLayout = CreateFeatureLayout (
				CreateFeatureImage ("SubscriptionFreeMinutes.png", true),
				CreateValueLabel ("FreeMinutesPerDay"),
				CreateCaptionLabel ("minut darmowej jazdy każdego dnia", LineBreakMode.WordWrap, 12));
			freeMinutesLayout.SetBinding (VisualElement.IsVisibleProperty, "IsFreeMinutesPerDay");

			var discountLayout = CreateFeatureLayout (
				CreateFeatureImage ("SubscriptionDiscount.png", true),
				CreateValueLabel ("DiscountAfterFreeMinutes"),
				CreateCaptionLabel ("procent zniżki po wykozystaniu darmowych minut", LineBreakMode.WordWrap, 12));
			discountLayout.SetBinding (VisualElement.IsVisibleProperty, "IsDiscountAfterFreeMinutes");

			var expireLayout = CreateFeatureLayout (
				CreateFeatureImage ("SubscriptionExpireAfterDays.png", false),
				CreateValueLabel ("ExpireAfterDays"),
				CreateCaptionLabel ("dni ważności pakietu", LineBreakMode.WordWrap, 12));

			var deviceCountLayout = CreateFeatureLayout (
				CreateFeatureImage ("SubscriptionDeviceCount.png", false),
				CreateValueLabel ("DeviceCount"),
				CreateCaptionLabel ("dostępnych pojazdów", LineBreakMode.WordWrap, 12));

			// The weekend and working-day rows have an icon and a fixed caption but no value
			// label, because the row's visibility is the whole message.
			var weekendLayout = CreateFeatureLayout (
				CreateFeatureImage ("TrueFlag.png", false),
				CreateCaptionLabel ("obowiązuje tylko w weekend", LineBreakMode.NoWrap, 14));
			weekendLayout.SetBinding (VisualElement.IsVisibleProperty, "OnlyWeekend");

			var workingDaysLayout = CreateFeatureLayout (
				CreateFeatureImage ("TrueFlag.png", false),
				CreateCaptionLabel ("obowiązuje tylko w dni robocze", LineBreakMode.NoWrap, 14));
			workingDaysLayout.SetBinding (VisualElement.IsVisibleProperty, "OnlyWorkingDays");

			var separator = new BoxView
			{
				HeightRequest = 1,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.DarkGray,
				Margin = new Thickness (5, 5, 5, 5)
			};

			var cityCaptionLabel = CreateCaptionLabel ("Miasto:", LineBreakMode.NoWrap, 14);

			var servicePointLabel = new Label
			{
				TextColor = Color.Black,
				LineBreakMode = LineBreakMode.NoWrap,
				FontSize = 14,
				VerticalOptions = LayoutOptions.Center
			};
			servicePointLabel.SetBinding (Label.TextProperty, "ServicePointName");

			// The caption and the partner label both use EndAndExpand, so the leftover footer
			// width is split between them rather than all going to one.
			var vehiclesCaptionLabel = CreateCaptionLabel (" Pojazdy: ", LineBreakMode.NoWrap, 14);
			vehiclesCaptionLabel.HorizontalOptions = LayoutOptions.EndAndExpand;

			var partnerLabel = new Label
			{
				TextColor = Color.Black,
				LineBreakMode = LineBreakMode.NoWrap,
				FontSize = 14,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.EndAndExpand
			};
			partnerLabel.SetBinding (Label.TextProperty, "PartnerName");

			var footerLayout = new StackLayout
			{
				Padding = new Thickness (0),
				Margin = new Thickness (0),
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Children = { cityCaptionLabel, servicePointLabel, vehiclesCaptionLabel, partnerLabel }
			};

			// Spacing is zero so the feature rows stack tightly. The explicit spacer after the
			// description is the only vertical gap before the features.
			var contentLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness (0, 5, 0, 5),
				Spacing = 0,
				Children =
				{
					headerLayout,
					descriptionLayout,
					spacer,
					freeMinutesLayout,
					discountLayout,
					expireLayout,
					deviceCountLayout,
					weekendLayout,
					workingDaysLayout,
					separator,
					footerLayout
				}
			};

			var rootLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { contentLayout }
			};

			var frame = new Frame
			{
				BorderColor = Color.DarkGray,
				CornerRadius = 5,
				Margin = new Thickness (5, 5, 5, 5),
				Padding = new Thickness (5, 5, 5, 5),
				Content = rootLayout
			};

			return new ViewCell
			{
				View = frame
			};
		}

		/// <summary>
		/// Adds the children in the order given and applies the same side padding of 10 to each
		/// feature row. Called with no arguments, it returns an empty padded row.
		/// </summary>
		private static StackLayout CreateFeatureLayout (params View[] children)
		{
			var layout = new StackLayout
			{
				Padding = new Thickness (10, 0, 10, 0),
				Margin = new Thickness (0),
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			foreach (var child in children)
				layout.Children.Add (child);
			return layout;
		}

		/// <summary>
		/// Only the free-minutes and discount images pass true and are centred vertically. The
		/// others keep the StackLayout default, so on a row that wraps to several lines they sit at
		/// a different height from the centred ones.
		/// </summary>
		private static Image CreateFeatureImage (string source, bool centered)
		{
			var image = new Image
			{
				Source = source,
				WidthRequest = 30
			};
			if (centered)
				image.VerticalOptions = LayoutOptions.Center;
			return image;
		}

		/// <summary>
		/// The fixed 40-unit width with right-aligned text lines the numbers up in one column after
		/// the 30-unit icons. For example, a value of 5 and a value of 30 end at the same x
		/// position.
		/// </summary>
		private static Label CreateValueLabel (string path)
		{
			var label = new Label
			{
				TextColor = Color.Black,
				LineBreakMode = LineBreakMode.NoWrap,
				FontSize = 14,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 40,
				HorizontalTextAlignment = TextAlignment.End
			};
			label.SetBinding (Label.TextProperty, path);
			return label;
		}

		/// <summary>
		/// Captions are static text with no binding. Callers choose wrapping and size: 12 with word
		/// wrap under numeric values, 14 with no wrap for single-line flags and footer captions.
		/// </summary>
		private static Label CreateCaptionLabel (string text, LineBreakMode lineBreakMode, double fontSize)
		{
			return new Label
			{
				Text = text,
				TextColor = Color.DarkGray,
				LineBreakMode = lineBreakMode,
				FontSize = fontSize,
				VerticalOptions = LayoutOptions.Center
			};
		}
	}
}
