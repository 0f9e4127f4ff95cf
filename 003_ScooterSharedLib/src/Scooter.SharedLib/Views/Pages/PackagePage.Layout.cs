/*
 * Builds the page in code: a frame bound to the current subscription, then a tappable heading and
 * a list of items.
 */
using Scooter.Repo.WebShared;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PackagePage : ContentPage
    {
        /// <summary>
        /// Its visibility is bound to IsCurrentSubscription, so the whole frame shows or hides with
        /// that value.
        /// </summary>
        private Frame ActualPackageFrame;
        private ListView ItemsListView;

        private void InitializeComponent()
        {
            StackLayout pageLayout = new StackLayout();

            ActualPackageFrame = new Frame
            {
                BorderColor = Color.Black,
                CornerRadius = 5f,
                Margin = new Thickness(5, 5, 5, 5),
                Padding = new Thickness(5, 5, 5, 5)
            };
            ActualPackageFrame.SetBinding(VisualElement.IsVisibleProperty, "IsCurrentSubscription");

            StackLayout frameContent = new StackLayout { Orientation = StackOrientation.Horizontal };

            StackLayout details = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 5, 0, 5),
                Spacing = 0
            };

            // Header with the close icon
            StackLayout header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.DarkGray
            };
            header.Children.Add(new Label
            {
                Text = "Aktywny pakiet",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            Image closeImage = new Image
            {
                Source = "close.png",
                WidthRequest = 30,
                VerticalOptions = LayoutOptions.End
            };
            TapGestureRecognizer closeTap = new TapGestureRecognizer();
            closeTap.Tapped += CloseImage_Tapped;
            closeImage.GestureRecognizers.Add(closeTap);
            header.Children.Add(closeImage);
            details.Children.Add(header);

            // Name and price
            StackLayout nameRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            Label nameLabel = new Label
            {
                TextColor = Color.Black,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 18,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextDecorations = TextDecorations.Underline
            };
            nameLabel.SetBinding(Label.TextProperty, "CurrentSubscription.Subscription.Name");
            nameRow.Children.Add(nameLabel);
            Label priceLabel = new Label
            {
                TextColor = Color.Black,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 20,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            priceLabel.SetBinding(Label.TextProperty, "CurrentSubscription.Subscription.GrossPrice");
            nameRow.Children.Add(priceLabel);
            details.Children.Add(nameRow);

            // Description
            StackLayout descriptionRow = PlainRow();
            Label descriptionLabel = new Label
            {
                TextColor = Color.DarkGray,
                LineBreakMode = LineBreakMode.WordWrap,
                FontSize = 12,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            descriptionLabel.SetBinding(Label.TextProperty, "CurrentSubscription.Subscription.Description");
            descriptionRow.Children.Add(descriptionLabel);
            details.Children.Add(descriptionRow);

            details.Children.Add(new StackLayout { HeightRequest = 5 });

            // Features
            StackLayout freeMinutesRow = FeatureRow("CurrentSubscription.Subscription.IsFreeMinutesPerDay");
            freeMinutesRow.Children.Add(Icon("SubscriptionFreeMinutes.png", true));
            freeMinutesRow.Children.Add(ValueLabel("CurrentSubscription.Subscription.FreeMinutesPerDay"));
            freeMinutesRow.Children.Add(NoteLabel("minut darmowej jazdy każdego dnia"));
            details.Children.Add(freeMinutesRow);

            StackLayout discountRow = FeatureRow("CurrentSubscription.Subscription.IsDiscountAfterFreeMinutes");
            discountRow.Children.Add(Icon("SubscriptionDiscount.png", true));
            discountRow.Children.Add(ValueLabel("CurrentSubscription.Subscription.DiscountAfterFreeMinutes"));
            discountRow.Children.Add(NoteLabel("procent zniżki po wykozystaniu darmowych minut"));
            details.Children.Add(discountRow);

            StackLayout expireRow = FeatureRow(null);
            expireRow.Children.Add(Icon("SubscriptionExpireAfterDays.png", false));
            expireRow.Children.Add(ValueLabel("CurrentSubscription.Subscription.ExpireAfterDays"));
            expireRow.Children.Add(NoteLabel("dni ważności pakietu"));
            details.Children.Add(expireRow);

            StackLayout deviceCountRow = FeatureRow(null);
            deviceCountRow.Children.Add(Icon("SubscriptionDeviceCount.png", false));
            deviceCountRow.Children.Add(ValueLabel("CurrentSubscription.Subscription.DeviceCount"));
            deviceCountRow.Children.Add(NoteLabel("dostępnych pojazdów"));
            details.Children.Add(deviceCountRow);

            StackLayout weekendRow = FeatureRow("CurrentSubscription.Subscription.OnlyWeekend");
            weekendRow.Children.Add(Icon("TrueFlag.png", false));
            weekendRow.Children.Add(TextLabel("obowiązuje tylko w weekend", LayoutOptions.Fill));
            details.Children.Add(weekendRow);

            StackLayout workingDaysRow = FeatureRow("CurrentSubscription.Subscription.OnlyWorkingDays");
            workingDaysRow.Children.Add(Icon("TrueFlag.png", false));
            workingDaysRow.Children.Add(TextLabel("obowiązuje tylko w dni robocze", LayoutOptions.Fill));
            details.Children.Add(workingDaysRow);

            details.Children.Add(Separator());

            // City and partner
            StackLayout placeRow = PlainRow();
            placeRow.Children.Add(TextLabel("Miasto:", LayoutOptions.Fill));
            placeRow.Children.Add(BoundLabel("CurrentSubscription.Subscription.ServicePointName", LayoutOptions.Fill));
            placeRow.Children.Add(TextLabel(" Pojazdy: ", LayoutOptions.EndAndExpand));
            placeRow.Children.Add(BoundLabel("CurrentSubscription.Subscription.PartnerName", LayoutOptions.EndAndExpand));
            details.Children.Add(placeRow);

            details.Children.Add(Separator());

            // Remaining minutes and validity
            StackLayout remainingRow = PlainRow();
            remainingRow.Children.Add(TextLabel("Pozostało dzisiaj darmowych minut:", LayoutOptions.Fill));
            remainingRow.Children.Add(BoundLabel("CurrentSubscription.AvailableFreeMinutesThisDay", LayoutOptions.Fill));
            details.Children.Add(remainingRow);

            StackLayout validityRow = PlainRow();
            validityRow.Children.Add(TextLabel(" Ważno do: ", LayoutOptions.Start));
            validityRow.Children.Add(BoundLabel("CurrentSubscription.ToStamp", LayoutOptions.Start));
            details.Children.Add(validityRow);

            frameContent.Children.Add(details);
            ActualPackageFrame.Content = frameContent;
            pageLayout.Children.Add(ActualPackageFrame);

            // Available packages
            Label availableLabel = new Label
            {
                Text = "Dostępne pakiety",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            TapGestureRecognizer availableTap = new TapGestureRecognizer();
            availableTap.Tapped += AvailableLabel_Tapped;
            availableLabel.GestureRecognizers.Add(availableTap);
            pageLayout.Children.Add(availableLabel);

            ItemsListView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                HasUnevenRows = true
            };
            ItemsListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "Items");
            ItemsListView.ItemSelected += OnItemSelected;

            ItemsListView.ItemTemplate = new DataTemplate(CreatePackageCell);
            pageLayout.Children.Add(ItemsListView);

            Content = pageLayout;

            StackLayout PlainRow()
            {
                return new StackLayout
                {
                    Padding = new Thickness(0),
                    Margin = new Thickness(0),
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
            }

            StackLayout FeatureRow(string visibilityPath)
            {
                StackLayout row = new StackLayout
                {
                    Padding = new Thickness(10, 0, 10, 0),
                    Margin = new Thickness(0),
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                if (visibilityPath != null)
                    row.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
                return row;
            }

            Image Icon(string source, bool centered)
            {
                Image icon = new Image { Source = source, WidthRequest = 30 };
                if (centered)
                    icon.VerticalOptions = LayoutOptions.Center;
                return icon;
            }

            Label ValueLabel(string path)
            {
                Label label = new Label
                {
                    TextColor = Color.Black,
                    LineBreakMode = LineBreakMode.NoWrap,
                    FontSize = 14,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 40,
                    HorizontalTextAlignment = TextAlignment.End
                };
                label.SetBinding(Label.TextProperty, path);
                return label;
            }

            Label NoteLabel(string text)
            {
                return new Label
                {
                    Text = text,
                    TextColor = Color.DarkGray,
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontSize = 12,
                    VerticalOptions = LayoutOptions.Center
                };
            }

            Label TextLabel(string text, LayoutOptions horizontalOptions)
            {
                return new Label
                {
                    Text = text,
                    TextColor = Color.DarkGray,
                    LineBreakMode = LineBreakMode.NoWrap,
                    FontSize = 14,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = horizontalOptions
                };
            }

            Label BoundLabel(string path, LayoutOptions horizontalOptions)
            {
                Label label = new Label
                {
                    TextColor = Color.Black,
                    LineBreakMode = LineBreakMode.NoWrap,
                    FontSize = 14,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = horizontalOptions
                };
                label.SetBinding(Label.TextProperty, path);
                return label;
            }

            BoxView Separator()
            {
                return new BoxView
                {
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.DarkGray,
                    Margin = new Thickness(5, 5, 5, 5)
                };
            }
        }
    }
}
