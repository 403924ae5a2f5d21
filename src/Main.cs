/*
 * Runs an in-game car trade driven by the phone. Three phone contacts open NativeUI menus: one
 * sells the car the player sits in, one services a chosen primary car, and one buys cars by
 * category. The constructor builds every menu, item and handler, and onTick updates the phone and
 * all four menu pools on each tick while repricing the current car. Price rolls a random offer,
 * and onTick adds negative deductions for damage; the sell handler pays out that sum and then
 * blocks selling for 70000 ms through _canSell and _pause.
 */
using System;
using System.Threading.Tasks;

using System.Windows.Forms;
using System.Drawing;

using GTA;
using GTA.Native;
using GTA.Math;
using NativeUI;

using iFruitAddon2;


namespace SimeonDealerShip
{
    /// <summary>
    /// The script host creates this class and raises Tick and KeyDown on it. All state lives in
    /// instance fields that the constructor's lambdas, onTick, Price and healthrep read and write
    /// in turn, so a change to one field's meaning affects several handlers.
    /// </summary>
    public class Main : Script
    {
        /// <summary>
        /// Field initializers have already run when this body starts, so every menu and item field
        /// used below already exists. The body only wires objects together and shows nothing. A
        /// menu appears only once a phone contact answers and sets it visible, and from then on
        /// onTick's ProcessMenus calls draw it and read its input.
        /// </summary>
        public Main()
        {

            //Main Menu

            dealermenu.AddItem(sellitem);
            // Items show in the order they are added: sell first, then the health report, then
            // exit. The dealer select handler further down finds each one by reference, not by
            // index, so reordering these lines changes only the display.
            dealermenu.AddItem(healthitem);
            dealermenu.AddItem(exititem);

            //Mechanic Menu

            mecmenu.AddItem(selectcaritem);
            // Selecting mechanicitem hides this menu and shows servicemenu, and closing
            // servicemenu shows this menu again. The two menus take turns being visible instead of
            // being nested through a binding.
            mecmenu.AddItem(mechanicitem);

            servicemenu.AddItem(fixitem);
            servicemenu.AddItem(lockdooritem);
            servicemenu.AddItem(unlockdooritem);
            // The 200$ label is display text only. The repair handler checks and deducts its own
            // literal 200, so the label and that amount have to be changed together.
            fixitem.SetRightLabel("~g~200$");

            // Mouse input is turned off for the dealer, mechanic and service menus. The buy menu
            // and the six category menus keep NativeUI's default.
            dealermenu.MouseControlsEnabled = false;
            mecmenu.MouseControlsEnabled = false;
            servicemenu.MouseControlsEnabled = false;

            // A single Sprite object is shared as the banner of the buy menu and all six category
            // menus. Its texture dictionary and texture name are the same string.
            Sprite sprite = new Sprite("shopui_title_carmod", "shopui_title_carmod", new Point(0, 0), new Size(0, 0));

            buymenu.SetBannerType(sprite);
            Super.SetBannerType(sprite);
            Sport.SetBannerType(sprite);
            Muscle.SetBannerType(sprite);
            Offroad.SetBannerType(sprite);
            SUV.SetBannerType(sprite);
            Motor.SetBannerType(sprite);

            // A second banner sprite is shared by the mechanic menu and the service menu, so they
            // look different from the buying menus.
            Sprite sprite2 = new Sprite("shopui_title_carmod2", "shopui_title_carmod2", new Point(0, 0), new Size(0, 0));

            mecmenu.SetBannerType(sprite2);
            servicemenu.SetBannerType(sprite2);

            //Phone

            iFruitContact simeon = new iFruitContact("Simeon DealerShip");
            // When the call is answered, DealerAnswered closes the phone and shows the dealer
            // menu.
            simeon.Answered += DealerAnswered;
            // DialTimeout is in milliseconds, so the call connects about 2000 ms after dialing.
            // All three contacts use the same value.
            simeon.DialTimeout = 2000;
            simeon.Active = true;
            simeon.Icon = ContactIcon.LegendaryMotorsport;

            // Contacts added here only take part in the phone while phone.Update runs, which
            // onTick does on every tick.
            phone.Contacts.Add(simeon);

            iFruitContact simeon2 = new iFruitContact("Simeon Mechanic");
            // Answering this contact opens the mechanic menu through MechanicAnswered, in the same
            // way as the dealer contact.
            simeon2.Answered += MechanicAnswered;
            simeon2.DialTimeout = 2000;
            simeon2.Active = true;
            simeon2.Icon = ContactIcon.LSCustoms;

            phone.Contacts.Add(simeon2);

            iFruitContact simeon3 = new iFruitContact("Premium Deluxe Motorsport");
            // Answering this contact opens the top buy menu through ShopAnswered.
            simeon3.Answered += ShopAnswered;
            simeon3.DialTimeout = 2000;
            simeon3.Active = true;
            simeon3.Icon = ContactIcon.Property_CarModShop;

            phone.Contacts.Add(simeon3);

            //BuyMenu

            shopMenuPool.Add(Super);
            // The six category menus join shopMenuPool here, and buymenu joins it near the end of
            // the constructor. One ProcessMenus call per tick therefore drives the whole buying
            // flow, whichever of these menus is visible.
            shopMenuPool.Add(Sport);
            shopMenuPool.Add(Muscle);
            shopMenuPool.Add(Offroad);
            shopMenuPool.Add(SUV);
            shopMenuPool.Add(Motor);

            // The six category entries are plain items, not bindings. Moving into a category is
            // done by hand in the select handler below, and moving back out is done by the
            // OnMenuClose handlers after it.
            buymenu.AddItem(superitem);
            buymenu.AddItem(sportitem);
            buymenu.AddItem(muscleitem);
            buymenu.AddItem(offroaditem);
            buymenu.AddItem(suvitem);
            buymenu.AddItem(motoritem);

            // Each branch shows one category menu and hides buymenu, so only one of the two levels
            // is visible at a time. For example, selecting sportitem sets Sport.Visible and clears
            // buymenu.Visible. Because the six items are distinct objects, at most one branch
            // matches.
            buymenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == superitem)
                {
                    Super.Visible = true;
                    buymenu.Visible = false;
                }

                if (item == sportitem)
                {
                    Sport.Visible = true;
                    buymenu.Visible = false;
                }

                if (item == muscleitem)
                {
                    Muscle.Visible = true;
                    buymenu.Visible = false;
                }

                if (item == offroaditem)
                {
                    Offroad.Visible = true;
                    buymenu.Visible = false;
                }

                if (item == suvitem)
                {
                    SUV.Visible = true;
                    buymenu.Visible = false;
                }

                if (item == motoritem)
                {
                    Motor.Visible = true;
                    buymenu.Visible = false;
                }
            };

            // Closing a category menu shows buymenu again, which returns the player one level up.
            // Closing buymenu itself has no handler, so it simply hides.
            Super.OnMenuClose += (sender) =>
            {
                buymenu.Visible = true;
            };

            Sport.OnMenuClose += (sender) =>
            {
                buymenu.Visible = true;
            };

            Muscle.OnMenuClose += (sender) =>
            {
                buymenu.Visible = true;
            };

            Offroad.OnMenuClose += (sender) =>
            {
                buymenu.Visible = true;
            };

            SUV.OnMenuClose += (sender) =>
            {
                buymenu.Visible = true;
            };

            Motor.OnMenuClose += (sender) =>
            {
                buymenu.Visible = true;
            };

            //Super

            UIMenuItem c811 = new UIMenuItem("811");
            // Every right label here is display text. The amount actually checked and charged is
            // the literal in the matching branch of Super.OnItemSelect, so a price change has to
            // touch both places. At present each label equals its charged amount.
            c811.SetRightLabel("400,000$");
            UIMenuItem adder = new UIMenuItem("Adder");
            adder.SetRightLabel("800,000$");
            UIMenuItem autarch = new UIMenuItem("Autarch");
            autarch.SetRightLabel("600,000$");
            UIMenuItem banshee_900r = new UIMenuItem("Banshee 900R");
            banshee_900r.SetRightLabel("1,000,000$");
            UIMenuItem br8 = new UIMenuItem("BR8");
            br8.SetRightLabel("780,000$");
            UIMenuItem bullet = new UIMenuItem("Bullet");
            bullet.SetRightLabel("2,000,000$");
            UIMenuItem champion = new UIMenuItem("Champion");
            champion.SetRightLabel("150,000$");
            UIMenuItem cheetah = new UIMenuItem("Cheetah");
            cheetah.SetRightLabel("600,000$");
            UIMenuItem cyclone = new UIMenuItem("Cyclone");
            cyclone.SetRightLabel("500,000$");
            UIMenuItem cyclone2 = new UIMenuItem("Cyclone2");
            cyclone2.SetRightLabel("700,000$");
            UIMenuItem deveste_eight = new UIMenuItem("Deveste Eight");
            deveste_eight.SetRightLabel("3,000,000$");
            UIMenuItem dr1 = new UIMenuItem("DR1");
            dr1.SetRightLabel("780,000$");
            UIMenuItem emerus = new UIMenuItem("Emerus");
            emerus.SetRightLabel("1,900,000$");

            // The super list has thirteen items, appended in the same order as their labels above,
            // which is also their order on screen.
            Super.AddItem(c811);
            Super.AddItem(adder);
            Super.AddItem(autarch);
            Super.AddItem(banshee_900r);
            Super.AddItem(br8);
            Super.AddItem(bullet);
            Super.AddItem(champion);
            Super.AddItem(cheetah);
            Super.AddItem(cyclone);
            Super.AddItem(cyclone2);
            Super.AddItem(deveste_eight);
            Super.AddItem(dr1);
            Super.AddItem(emerus);

            // The handler is declared async but contains no await, so each call runs to the end
            // inside the menu pool's processing. Each branch compares the chosen item by reference
            // with an item captured from this constructor, so exactly one branch can match a
            // super-car selection.
            Super.OnItemSelect += async (sender, item, index) =>
            {
                // With 450000 money, this branch passes the test, waits, spawns the car and leaves
                // 50000. With 399999 nothing happens at all, and no message is shown.
                if (item == c811)
                {
                    if (Game.Player.Money >= 400000)
                    {
                        UI.Notify("Car Delivering....");

                        // Script.Wait pauses this script for about 5000 ms. Because the handler
                        // was called from within onTick, the phone and menu processing of this
                        // script also stop until the wait ends.
                        Script.Wait(5000);
                        // The car is created 5 units along the character's local Y axis, which is
                        // in front of the player, and the offset is turned into a world position.
                        // The unchecked cast is what lets a negative int constant convert to
                        // VehicleHash without a compile-time overflow error.
                        World.CreateVehicle(unchecked((VehicleHash)(-1829802492)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        // The amount deducted is the same literal as the one tested above, so a
                        // purchase never takes more than the check allowed for.
                        Game.Player.Money -= 400000;
                    }

                }

                if (item == adder)
                {
                    if (Game.Player.Money >= 800000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // A named VehicleHash member and a cast number are the same kind of value
                        // to CreateVehicle. This branch uses the named member and others use the
                        // number directly.
                        World.CreateVehicle(VehicleHash.Adder, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 800000;
                    }

                }

                if (item == autarch)
                {
                    if (Game.Player.Money >= 600000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(VehicleHash.Autarch, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 600000;
                    }

                }

                if (item == banshee_900r)
                {
                    if (Game.Player.Money >= 1000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // This hash is positive and fits in int, so a plain cast is enough and no
                        // unchecked block is needed.
                        World.CreateVehicle((VehicleHash)633712403, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 1000000;
                    }
                }

                if (item == br8)
                {
                    if (Game.Player.Money >= 780000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)1492612435, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 780000;
                    }
                }

                if (item == bullet)
                {
                    if (Game.Player.Money >= 2000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(VehicleHash.Bullet, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 2000000;
                    }

                }

                if (item == champion)
                {
                    if (Game.Player.Money >= 150000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // The champion costs 150000, the lowest price in this list. Money of
                        // exactly 150000 is enough and leaves 0.
                        World.CreateVehicle(unchecked((VehicleHash)(-915234475)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 150000;
                    }
                }

                if (item == cheetah)
                {
                    if (Game.Player.Money >= 600000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(VehicleHash.Cheetah, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 600000;
                    }

                }

                if (item == cyclone)
                {
                    if (Game.Player.Money >= 500000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)1392481335, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 500000;
                    }
                }

                if (item == cyclone2)
                {
                    if (Game.Player.Money >= 700000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)386089410, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 700000;
                    }
                }

                if (item == deveste_eight)
                {
                    if (Game.Player.Money >= 3000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // This is the most expensive entry in this list: the check needs at least
                        // 3000000.
                        World.CreateVehicle((VehicleHash)1591739866, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 3000000;
                    }
                }

                if (item == dr1)
                {
                    if (Game.Player.Money >= 780000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)1181339704, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 780000;
                    }
                }

                if (item == emerus)
                {
                    if (Game.Player.Money >= 1900000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)1323778901, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 1900000;
                    }
                }

            };

            //Sport

            UIMenuItem Ubermacht_Oracle = new UIMenuItem("Ubermacht Oracle");
            // The sport labels reuse the super list's price sequence item for item: 400,000$,
            // 800,000$, 600,000$, 1,000,000$, 780,000$, 2,000,000$, 150,000$, 600,000$, 500,000$,
            // 700,000$, 3,000,000$, 780,000$ and 1,900,000$. Each label pairs with the amount
            // tested in the matching branch of Sport.OnItemSelect.
            Ubermacht_Oracle.SetRightLabel("400,000$");
            UIMenuItem Schyster_Fusilade = new UIMenuItem("Schyster Fusilade");
            Schyster_Fusilade.SetRightLabel("800,000$");
            UIMenuItem Pfister_Comet = new UIMenuItem("Pfister Comet");
            Pfister_Comet.SetRightLabel("600,000$");
            UIMenuItem Obey_9FCabrio = new UIMenuItem("Obey 9F Cabrio");
            Obey_9FCabrio.SetRightLabel("1,000,000$");
            UIMenuItem Maibatsu_Penumbra = new UIMenuItem("Maibatsu Penumbra");
            Maibatsu_Penumbra.SetRightLabel("780,000$");
            UIMenuItem Lampadati_Furore = new UIMenuItem("Lampadati Furore");
            Lampadati_Furore.SetRightLabel("2,000,000$");
            UIMenuItem Karin_Sultan = new UIMenuItem("Karin Sultan");
            Karin_Sultan.SetRightLabel("150,000$");
            UIMenuItem Karin_Futo = new UIMenuItem("Karin Futo");
            Karin_Futo.SetRightLabel("600,000$");
            UIMenuItem Inverto_Coquette = new UIMenuItem("Inverto Coquette");
            Inverto_Coquette.SetRightLabel("500,000$");
            UIMenuItem Grotti_Carbonizzare = new UIMenuItem("Grotti Carbonizzare");
            Grotti_Carbonizzare.SetRightLabel("700,000$");
            UIMenuItem Dinka_Jester = new UIMenuItem("Dinka Jester");
            Dinka_Jester.SetRightLabel("3,000,000$");
            UIMenuItem Bravado_Buffalo = new UIMenuItem("Bravado Buffalo");
            Bravado_Buffalo.SetRightLabel("780,000$");
            UIMenuItem Benefactor_Feltzer = new UIMenuItem("Benefactor Feltzer");
            Benefactor_Feltzer.SetRightLabel("1,900,000$");


            // There are thirteen sport items, added in the order of the labels above.
            Sport.AddItem(Ubermacht_Oracle);
            Sport.AddItem(Schyster_Fusilade);
            Sport.AddItem(Pfister_Comet);
            Sport.AddItem(Obey_9FCabrio);
            Sport.AddItem(Maibatsu_Penumbra);
            Sport.AddItem(Lampadati_Furore);
            Sport.AddItem(Karin_Sultan);
            Sport.AddItem(Karin_Futo);
            Sport.AddItem(Inverto_Coquette);
            Sport.AddItem(Grotti_Carbonizzare);
            Sport.AddItem(Dinka_Jester);
            Sport.AddItem(Bravado_Buffalo);
            Sport.AddItem(Benefactor_Feltzer);

            // This follows the same purchase steps as the super list: test the money, notify, wait
            // about 5000 ms, spawn 5 units ahead, notify, then deduct. Only the captured items,
            // hashes and amounts differ. The handler has no await, so it runs synchronously.
            Sport.OnItemSelect += async (sender, item, index) =>
            {

                if (item == Ubermacht_Oracle)
                {
                    // The test is inclusive, so exactly 400000 money buys the first sport car and
                    // leaves 0.
                    if (Game.Player.Money >= 400000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(VehicleHash.Oracle, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 400000;
                    }

                }

                if (item == Schyster_Fusilade)
                {
                    if (Game.Player.Money >= 800000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(VehicleHash.Fusilade, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 800000;
                    }

                }

                if (item == Pfister_Comet)
                {
                    if (Game.Player.Money >= 600000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(VehicleHash.Comet2, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 600000;
                    }

                }

                if (item == Obey_9FCabrio)
                {
                    if (Game.Player.Money >= 1000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // The negative hash literal needs unchecked for the cast to VehicleHash,
                        // as in the super list.
                        World.CreateVehicle(unchecked((VehicleHash)(-1461482751)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 1000000;
                    }
                }

                if (item == Maibatsu_Penumbra)
                {
                    if (Game.Player.Money >= 780000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(VehicleHash.Penumbra, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 780000;
                    }
                }

                if (item == Lampadati_Furore)
                {
                    if (Game.Player.Money >= 2000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-1089039904)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 2000000;
                    }

                }

                if (item == Karin_Sultan)
                {
                    if (Game.Player.Money >= 150000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // For example, 200000 money buys this 150000 car and leaves 50000. The
                        // notifications appear before and after the wait, but the money changes
                        // only after the car exists.
                        World.CreateVehicle(VehicleHash.Sultan, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 150000;
                    }
                }

                if (item == Karin_Futo)
                {
                    if (Game.Player.Money >= 600000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)2016857647, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 600000;
                    }

                }

                if (item == Inverto_Coquette)
                {
                    if (Game.Player.Money >= 500000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)108773431, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 500000;
                    }
                }

                if (item == Grotti_Carbonizzare)
                {
                    if (Game.Player.Money >= 700000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)2072687711, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 700000;
                    }
                }

                if (item == Dinka_Jester)
                {
                    if (Game.Player.Money >= 3000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // At 3000000 this is the dearest sport entry. With 2999999 money the
                        // branch is skipped without any message.
                        World.CreateVehicle(unchecked((VehicleHash)(-1297672541)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 3000000;
                    }
                }

                if (item == Bravado_Buffalo)
                {
                    if (Game.Player.Money >= 780000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(VehicleHash.Buffalo, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 780000;
                    }
                }

                if (item == Benefactor_Feltzer)
                {
                    if (Game.Player.Money >= 1900000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-1995326987)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 1900000;
                    }
                }

            };

            //Muscle

            UIMenuItem Dominator = new UIMenuItem("Dominator");
            // The muscle labels follow the same thirteen-price sequence as the super and sport
            // lists. Each label is matched by hand with the literal in Muscle.OnItemSelect.
            Dominator.SetRightLabel("400,000$");
            UIMenuItem Blade = new UIMenuItem("Blade");
            Blade.SetRightLabel("800,000$");
            UIMenuItem Loader = new UIMenuItem("Loader");
            Loader.SetRightLabel("600,000$");
            UIMenuItem Ruiner = new UIMenuItem("Ruiner");
            Ruiner.SetRightLabel("1,000,000$");
            UIMenuItem Phoenix = new UIMenuItem("Phoenix");
            Phoenix.SetRightLabel("780,000$");
            UIMenuItem Hotknife = new UIMenuItem("Hotknife");
            Hotknife.SetRightLabel("2,000,000$");
            UIMenuItem Voodoo = new UIMenuItem("Voodoo");
            Voodoo.SetRightLabel("150,000$");
            UIMenuItem Vigero = new UIMenuItem("Vigero");
            Vigero.SetRightLabel("600,000$");
            UIMenuItem Sabre_Turbo = new UIMenuItem("Sabre Turbo");
            Sabre_Turbo.SetRightLabel("500,000$");
            UIMenuItem Picador = new UIMenuItem("Picador");
            Picador.SetRightLabel("700,000$");
            UIMenuItem Gauntlet = new UIMenuItem("Gauntlet");
            Gauntlet.SetRightLabel("3,000,000$");
            UIMenuItem Buccaneer = new UIMenuItem("Buccaneer");
            Buccaneer.SetRightLabel("780,000$");
            UIMenuItem Chino = new UIMenuItem("Chino");
            Chino.SetRightLabel("1,900,000$");

            // There are thirteen muscle items, appended in the order of their labels, which the
            // menu shows from top to bottom.
            Muscle.AddItem(Dominator);
            Muscle.AddItem(Blade);
            Muscle.AddItem(Loader);
            Muscle.AddItem(Ruiner);
            Muscle.AddItem(Phoenix);
            Muscle.AddItem(Hotknife);
            Muscle.AddItem(Voodoo);
            Muscle.AddItem(Vigero);
            Muscle.AddItem(Sabre_Turbo);
            Muscle.AddItem(Picador);
            Muscle.AddItem(Gauntlet);
            Muscle.AddItem(Buccaneer);
            Muscle.AddItem(Chino);

            // Each branch is a separate if, not an else-if. This still selects one car, because
            // the chosen item equals at most one of the captured locals.
            Muscle.OnItemSelect += async (sender, item, index) =>
            {

                if (item == Dominator)
                {
                    if (Game.Player.Money >= 400000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // This is a positive hash, so a plain cast suffices. The negative ones
                        // below need unchecked.
                        World.CreateVehicle((VehicleHash)80636076, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 400000;
                    }

                }

                if (item == Blade)
                {
                    if (Game.Player.Money >= 800000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(VehicleHash.Blade, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 800000;
                    }

                }

                if (item == Loader)
                {
                    if (Game.Player.Money >= 600000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-667151410)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 600000;
                    }

                }

                if (item == Ruiner)
                {
                    if (Game.Player.Money >= 1000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-227741703)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 1000000;
                    }
                }

                if (item == Phoenix)
                {
                    if (Game.Player.Money >= 780000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-2095439403)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 780000;
                    }
                }

                if (item == Hotknife)
                {
                    if (Game.Player.Money >= 2000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)37348240, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 2000000;
                    }

                }

                if (item == Voodoo)
                {
                    if (Game.Player.Money >= 150000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // For example, 150000 money buys this car and leaves 0. With 149999 the
                        // branch does nothing.
                        World.CreateVehicle((VehicleHash)2006667053, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 150000;
                    }
                }

                if (item == Vigero)
                {
                    if (Game.Player.Money >= 600000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-825837129)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 600000;
                    }
                }

                if (item == Sabre_Turbo)
                {
                    if (Game.Player.Money >= 500000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)223258115, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 500000;
                    }
                }

                if (item == Picador)
                {
                    if (Game.Player.Money >= 700000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)1507916787, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 700000;
                    }
                }

                if (item == Gauntlet)
                {
                    if (Game.Player.Money >= 3000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // A negative hash is cast under unchecked. The price test of 3000000
                        // matches the 3,000,000$ label set above.
                        World.CreateVehicle(unchecked((VehicleHash)(-1800170043)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 3000000;
                    }
                }

                if (item == Buccaneer)
                {
                    if (Game.Player.Money >= 780000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-682211828)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 780000;
                    }
                }

                if (item == Chino)
                {
                    if (Game.Player.Money >= 1900000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(VehicleHash.Chino, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 1900000;
                    }
                }

            };

            //Offroad

            UIMenuItem Blazer = new UIMenuItem("Blazer");
            // The ten offroad items take the first ten prices of the shared sequence, ending at
            // 700,000$.
            Blazer.SetRightLabel("400,000$");
            UIMenuItem Rebel = new UIMenuItem("Rebel");
            Rebel.SetRightLabel("800,000$");
            UIMenuItem Mesa = new UIMenuItem("Mesa");
            Mesa.SetRightLabel("600,000$");
            UIMenuItem Bodhi = new UIMenuItem("Bodhi");
            Bodhi.SetRightLabel("1,000,000$");
            UIMenuItem Duneloader = new UIMenuItem("Duneloader");
            Duneloader.SetRightLabel("780,000$");
            UIMenuItem Injection = new UIMenuItem("Injection");
            Injection.SetRightLabel("2,000,000$");
            UIMenuItem Bifta = new UIMenuItem("Bifta");
            Bifta.SetRightLabel("150,000$");
            UIMenuItem Brawler = new UIMenuItem("Brawler");
            Brawler.SetRightLabel("600,000$");
            UIMenuItem Caracara = new UIMenuItem("Caracara");
            Caracara.SetRightLabel("500,000$");
            UIMenuItem Freecrawler = new UIMenuItem("Freecrawler");
            Freecrawler.SetRightLabel("700,000$");

            // There are ten offroad items, added in label order.
            Offroad.AddItem(Blazer);
            Offroad.AddItem(Rebel);
            Offroad.AddItem(Mesa);
            Offroad.AddItem(Bodhi);
            Offroad.AddItem(Duneloader);
            Offroad.AddItem(Injection);
            Offroad.AddItem(Bifta);
            Offroad.AddItem(Brawler);
            Offroad.AddItem(Caracara);
            Offroad.AddItem(Freecrawler);

            // This uses the same purchase pattern as the other categories. Because the money test
            // comes before the wait and the deduction after it, the player's balance drops only
            // once the vehicle has been created.
            Offroad.OnItemSelect += async (sender, item, index) =>
            {

                // For example, 1000000 money buys this 400000 car and leaves 600000.
                if (item == Blazer)
                {
                    if (Game.Player.Money >= 400000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-2128233223)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 400000;
                    }

                }

                if (item == Rebel)
                {
                    if (Game.Player.Money >= 800000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-1207771834)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 800000;
                    }

                }

                if (item == Mesa)
                {
                    if (Game.Player.Money >= 600000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(VehicleHash.Mesa, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 600000;
                    }

                }

                if (item == Bodhi)
                {
                    if (Game.Player.Money >= 1000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-1435919434)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 1000000;
                    }
                }

                if (item == Duneloader)
                {
                    if (Game.Player.Money >= 780000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // The check of 780000 here matches the 780,000$ label on this item.
                        World.CreateVehicle((VehicleHash)1770332643, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 780000;
                    }
                }

                if (item == Injection)
                {
                    if (Game.Player.Money >= 2000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)1126868326, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 2000000;
                    }

                }

                if (item == Bifta)
                {
                    if (Game.Player.Money >= 150000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-349601129)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 150000;
                    }
                }

                if (item == Brawler)
                {
                    if (Game.Player.Money >= 600000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-1479664699)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 600000;
                    }
                }

                if (item == Caracara)
                {
                    if (Game.Player.Money >= 500000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)1254014755, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 500000;
                    }
                }

                if (item == Freecrawler)
                {
                    if (Game.Player.Money >= 700000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // For example, 700000 money is exactly enough here and leaves 0 after
                        // delivery.
                        World.CreateVehicle(unchecked((VehicleHash)(-54332285)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 700000;
                    }
                }

            };

            //SUV

            UIMenuItem Radius = new UIMenuItem("Radius");
            // The SUV list is also ten items long and uses the same first ten prices as the
            // offroad list.
            Radius.SetRightLabel("400,000$");
            UIMenuItem Rocoto = new UIMenuItem("Rocoto");
            Rocoto.SetRightLabel("800,000$");
            UIMenuItem Patriot = new UIMenuItem("Patriot");
            Patriot.SetRightLabel("600,000$");
            UIMenuItem Habanero = new UIMenuItem("Habanero");
            Habanero.SetRightLabel("1,000,000$");
            UIMenuItem Landstalker = new UIMenuItem("Landstalker");
            Landstalker.SetRightLabel("780,000$");
            UIMenuItem Granger = new UIMenuItem("Granger");
            Granger.SetRightLabel("2,000,000$");
            UIMenuItem Seminole = new UIMenuItem("Seminole");
            Seminole.SetRightLabel("150,000$");
            UIMenuItem Gresley = new UIMenuItem("Gresley");
            Gresley.SetRightLabel("600,000$");
            UIMenuItem Serrano = new UIMenuItem("Serrano");
            Serrano.SetRightLabel("500,000$");
            UIMenuItem Dubsta = new UIMenuItem("Dubsta");
            Dubsta.SetRightLabel("700,000$");

            // There are ten SUV items, added in label order.
            SUV.AddItem(Radius);
            SUV.AddItem(Rocoto);
            SUV.AddItem(Patriot);
            SUV.AddItem(Habanero);
            SUV.AddItem(Landstalker);
            SUV.AddItem(Granger);
            SUV.AddItem(Seminole);
            SUV.AddItem(Gresley);
            SUV.AddItem(Serrano);
            SUV.AddItem(Dubsta);


            // This follows the same test, wait, spawn and deduct steps as the other category
            // handlers. Each item is matched by reference to the locals created just above.
            SUV.OnItemSelect += async (sender, item, index) =>
            {

                if (item == Radius)
                {
                    if (Game.Player.Money >= 400000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-1651067813)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 400000;
                    }

                }

                if (item == Rocoto)
                {
                    if (Game.Player.Money >= 800000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)2136773105, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 800000;
                    }

                }

                if (item == Patriot)
                {
                    if (Game.Player.Money >= 600000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-808457413)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 600000;
                    }

                }

                if (item == Habanero)
                {
                    if (Game.Player.Money >= 1000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)884422927, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 1000000;
                    }
                }

                if (item == Landstalker)
                {
                    if (Game.Player.Money >= 780000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)1269098716, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 780000;
                    }
                }

                if (item == Granger)
                {
                    if (Game.Player.Money >= 2000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // For example, 2500000 money buys this 2000000 car and leaves 500000. The
                        // unchecked cast handles the negative hash.
                        World.CreateVehicle(unchecked((VehicleHash)(-1775728740)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 2000000;
                    }

                }

                if (item == Seminole)
                {
                    if (Game.Player.Money >= 150000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)1221512915, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 150000;
                    }
                }

                if (item == Gresley)
                {
                    if (Game.Player.Money >= 600000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-1543762099)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 600000;
                    }
                }

                if (item == Serrano)
                {
                    if (Game.Player.Money >= 500000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)1337041428, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 500000;
                    }
                }

                if (item == Dubsta)
                {
                    if (Game.Player.Money >= 700000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)1177543287, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 700000;
                    }
                }

            };

            //Motor

            UIMenuItem Lectro = new UIMenuItem("Lectro");
            // The motorbike list also has ten items and reuses the first ten prices of the shared
            // sequence.
            Lectro.SetRightLabel("400,000$");
            UIMenuItem Sovereign = new UIMenuItem("Sovereign");
            Sovereign.SetRightLabel("800,000$");
            UIMenuItem Daemon = new UIMenuItem("Daemon");
            Daemon.SetRightLabel("600,000$");
            UIMenuItem Bagger = new UIMenuItem("Bagger");
            Bagger.SetRightLabel("1,000,000$");
            UIMenuItem Vader = new UIMenuItem("Vader");
            Vader.SetRightLabel("780,000$");
            UIMenuItem Hakuchou = new UIMenuItem("Hakuchou");
            Hakuchou.SetRightLabel("2,000,000$");
            UIMenuItem Faggio = new UIMenuItem("Faggio");
            Faggio.SetRightLabel("150,000$");
            UIMenuItem Ruffian = new UIMenuItem("Ruffian");
            Ruffian.SetRightLabel("600,000$");
            UIMenuItem Bati_801 = new UIMenuItem("Bati 801");
            Bati_801.SetRightLabel("500,000$");
            UIMenuItem Carbon_RS = new UIMenuItem("Carbon RS");
            Carbon_RS.SetRightLabel("700,000$");

            // There are ten motorbike items, added in label order.
            Motor.AddItem(Lectro);
            Motor.AddItem(Sovereign);
            Motor.AddItem(Daemon);
            Motor.AddItem(Bagger);
            Motor.AddItem(Vader);
            Motor.AddItem(Hakuchou);
            Motor.AddItem(Faggio);
            Motor.AddItem(Ruffian);
            Motor.AddItem(Bati_801);
            Motor.AddItem(Carbon_RS);

            // This is the last category handler. It has the same purchase steps, with the spawn
            // point again 5 units ahead of the character.
            Motor.OnItemSelect += async (sender, item, index) =>
            {

                if (item == Lectro)
                {
                    if (Game.Player.Money >= 400000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)640818791, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 400000;
                    }

                }

                if (item == Sovereign)
                {
                    if (Game.Player.Money >= 800000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)743478836, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 800000;
                    }

                }

                if (item == Daemon)
                {
                    if (Game.Player.Money >= 600000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)2006142190, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 600000;
                    }

                }

                if (item == Bagger)
                {
                    if (Game.Player.Money >= 1000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-2140431165)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 1000000;
                    }
                }

                if (item == Vader)
                {
                    if (Game.Player.Money >= 780000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-140902153)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 780000;
                    }
                }

                if (item == Hakuchou)
                {
                    if (Game.Player.Money >= 2000000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle((VehicleHash)1265391242, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 2000000;
                    }
                }

                if (item == Faggio)
                {
                    if (Game.Player.Money >= 150000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // For example, 150000 money buys this bike and leaves 0.
                        World.CreateVehicle(unchecked((VehicleHash)(-1842748181)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 150000;
                    }

                }

                if (item == Ruffian)
                {
                    if (Game.Player.Money >= 600000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-893578776)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 600000;
                    }
                }

                if (item == Bati_801)
                {
                    if (Game.Player.Money >= 500000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        World.CreateVehicle(unchecked((VehicleHash)(-114291515)), Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 500000;
                    }
                }

                if (item == Carbon_RS)
                {
                    if (Game.Player.Money >= 700000)
                    {
                        UI.Notify("Car Delivering....");

                        Script.Wait(5000);
                        // This is a small positive hash, cast directly with no unchecked block.
                        World.CreateVehicle((VehicleHash)11251904, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 5f, 0f)));
                        UI.Notify("Car ~g~Delivered");
                        Game.Player.Money -= 700000;
                    }
                }
            };

            // onTick runs on every script tick and onKeyDown on every key press. Both read and
            // write the same fields as the menu handlers.
            Tick += onTick;
            KeyDown += onKeyDown;

            // Interval is set to 1 ms, so ticks come as often as the host allows and the menus are
            // drawn and read continuously.
            Interval = 1;

            // Each top-level menu joins its pool only here. The mechanic menu and the service menu
            // sit in separate pools, and onTick processes all four pools on every tick.
            dealerMenuPool.Add(dealermenu);
            mechanicMenuPool.Add(mecmenu);
            serviceMenuPool.Add(servicemenu);
            shopMenuPool.Add(buymenu);

           
            // Price runs once here, so offerText and the sell item's label already hold an offer
            // before the first tick.
            Price();

            // Selling needs both a vehicle and _canSell. If the player is outside a car, or the
            // block after a sale is still running, choosing the sell item does nothing.
            dealermenu.OnItemSelect += async (sender, item, index) =>
            {
                if (item == sellitem)
                {
                    if(Game.Player.Character.IsInVehicle())
                    {
                        if (_canSell)
                        {
                            // The deduction total is zero or negative, so the payout is the offer
                            // plus deductions, and never below zero. For example, an offer of 250000
                            // with a total of -90000 pays 160000.
                            Game.Player.Money += Math.Max(0, offer + deductions);

                            // The leave task starts the player's exit, and the lines that follow
                            // still reach the sold car through CurrentVehicle within this same
                            // call.
                            Function.Call(Hash.TASK_LEAVE_VEHICLE, Game.Player.Character, Game.Player.Character.CurrentVehicle, 0);
                            // The sold car is locked, so the player cannot get back into it after
                            // stepping out.
                            Game.Player.Character.CurrentVehicle.LockStatus = VehicleLockStatus.Locked;
                            UI.ShowSubtitle("~g~CAR SOLD");

                            // The dealer menu is hidden as soon as the sale goes through.
                            dealermenu.Visible = false;

                            // These three steps release the car: it is no longer needed, not
                            // persistent and not a mission entity. The game may then remove it
                            // like any ambient car.
                            Game.Player.Character.CurrentVehicle.MarkAsNoLongerNeeded();
                            Game.Player.Character.CurrentVehicle.IsPersistent = false;
                            Function.Call(Hash.SET_ENTITY_AS_MISSION_ENTITY, Game.Player.Character.CurrentVehicle, false, false);

                            // If the sold car is the mechanic's primary car, it is dropped, so repair
                            // and lock can no longer reach it.
                            if (selcar == Game.Player.Character.CurrentVehicle)
                            {
                                selcar = null;
                            }

                            // Selling stays off until the 70000 ms delay ends. While _pause is set,
                            // onTick leaves this flag and the sell item alone.
                            _canSell = false;
                            _pause = true;

                            // This red text and the empty right label stay for the whole delay,
                            // because onTick does not rewrite them while _pause is set.
                            sellitem.Text = "~r~Simeon Does Not Take Cars At This Moment";
                            sellitem.SetRightLabel("");
                            // The handler hands back control at this await and resumes about 70000
                            // ms later. During that time the tick, the phone and the menus keep
                            // running.
                            await Task.Delay(70000);

                            // The total is cleared before selling is turned back on, so a tick that
                            // has already rebuilt it for the car the player sits in is not undone.
                            deductions = 0;

                            _pause = false;
                            _canSell = true;

                            // Selling is restored with offerText kept from the last Price call. A
                            // new offer is rolled only when onTick sees a vehicle different from
                            // previousVehicle.
                            sellitem.Text = "<<Sell>>";

                            if (deductions != 0)
                            {
                                sellitem.SetRightLabel("Simeon Offers " + offerText + "$ ~r~" + deductionsText + "~r~$");
                            }
                            else
                            {
                                sellitem.SetRightLabel("Simeon Offers " + offerText + "$");
                            }
                        }
                    }
                }


                if (item == healthitem)
                {
                    // healthrep reports the current car's condition through notifications and
                    // changes nothing.
                    healthrep();
                }

                if (item == exititem)
                {
                    // The exit item only hides the dealer menu. The sell state and the offer are
                    // left as they are.
                    dealermenu.Visible = false;
                }
            };

            // Choosing selectcaritem stores the current vehicle in selcar and replaces any earlier
            // choice. The car stays selected after the player leaves it, and only a sale of that
            // same car clears it.
            mecmenu.OnItemSelect += async (sender, item, index) =>
            {
                if (item == selectcaritem)
                {
                    if (Game.Player.Character.IsInVehicle())
                    {
                        // A reference is kept to the vehicle object, so repair and lock still work
                        // after the player has stepped out of it.
                        selcar = Game.Player.Character.CurrentVehicle;

                        UI.ShowSubtitle("~y~Primary ~w~Car Selected");
                    }

                    else
                    {
                        // Outside a vehicle, selcar keeps its previous value and only this notice
                        // appears.
                        UI.Notify("~r~You Are Not In A Vehicle");
                    }
                }

                if (item == mechanicitem)
                {
                    // Hiding the mechanic menu before showing the service menu keeps only one of
                    // them visible at a time.
                    mecmenu.Visible = false;
                    servicemenu.Visible = true;
                }
            };

            // Every service action works on selcar, not on the car the player is in. This lets the
            // primary car be repaired or locked from a distance.
            servicemenu.OnItemSelect += async (sender, item, index) =>
            {
                // A repair costs 200 and needs a primary car. For example, 250 money repairs the
                // car and leaves 50, while 199 only shows the not-enough-money notice. With no
                // primary car selected, nothing happens and no message is shown.
                if (item == fixitem)
                {
                    if (selcar != null)
                    {
                        if (Game.Player.Money >= 200)
                        {
                            // Repair is called before the money is taken, and both happen in the
                            // same call, so the player is charged only on the path that repairs.
                            selcar.Repair();

                            UI.ShowSubtitle("Car ~y~Repaired");

                            Game.Player.Money -= 200;
                        }
                        else
                        {
                            UI.Notify("~r~You Dont Have Enough ~g~Money");
                        }
                    }
                }

                // Locking needs a primary car. Without one, a notice tells the player to select it
                // first.
                if (item == lockdooritem)
                {
                    if (selcar != null)
                    {
                        selcar.LockStatus = VehicleLockStatus.Locked;

                        UI.ShowSubtitle("Car ~r~Locked");
                    }
                    else
                    {
                        UI.Notify("~r~Please Select ~y~Primary ~r~Car Firs");
                    }
                }

                // Unlocking mirrors locking: it needs the same check and shows the same notice
                // when selcar is null.
                if (item == unlockdooritem)
                {
                    if (selcar != null)
                    {
                        selcar.LockStatus = VehicleLockStatus.Unlocked;

                        UI.ShowSubtitle("Car ~g~Unlocked");
                    }
                    else
                    {
                        UI.Notify("~r~Please Select ~y~Primary ~r~Car Firs");
                    }
                }
            };

            // Closing the service menu shows the mechanic menu again, the reverse of the
            // mechanicitem step.
            servicemenu.OnMenuClose += async (sender) =>
            {
                mecmenu.Visible = true;
            };

        }

        /// <summary>
        /// The phone is closed first and then the dealer menu is shown, which dealerMenuPool draws
        /// from the next tick on.
        /// </summary>
        private void DealerAnswered(iFruitContact sender)
        {
            phone.Close();
            UI.Notify("Thanks For Calling ~g~Simeon Dealership");
            dealermenu.Visible = true;
        }

        /// <summary>
        /// This handler follows the same steps as DealerAnswered but opens the mechanic menu.
        /// </summary>
        private void MechanicAnswered(iFruitContact sender)
        {
            phone.Close();
            UI.Notify("Thanks For Calling ~b~Simeon Mechanic");
            mecmenu.Visible = true;
        }

        /// <summary>
        /// This handler follows the same steps but opens the top buy menu, from which the category
        /// menus are reached.
        /// </summary>
        private void ShopAnswered(iFruitContact sender)
        {
            phone.Close();
            UI.Notify("Thanks For Calling ~b~Premium Deluxe Motorsport");
            buymenu.Visible = true;
        }

        /// <summary>
        /// This is the current random offer for the car the player sits in, and only Price assigns
        /// it. The sell handler pays it together with deductions.
        /// </summary>
        int offer;
        /// <summary>
        /// This is the running deduction total. It is only ever 0 or a sum of negative amounts.
        /// Price resets it, onTick rebuilds it from damage, and the sell handler clears it after
        /// the post-sale delay.
        /// </summary>
        int deductions = 0;
        /// <summary>
        /// This is the offer with a thousands comma, for example 250000 shown as 250,000. It is
        /// used in the sell item's right label.
        /// </summary>
        string offerText;
        /// <summary>
        /// This is the text form of deductions shown in red after the offer. onTick writes it
        /// without a comma, for example -140000.
        /// </summary>
        string deductionsText;

        Blip blp;

        Random rndm = new Random();

        /// <summary>
        /// dealerMenuPool holds only the dealer menu, which holds the sell, health and exit items.
        /// </summary>
        MenuPool dealerMenuPool = new MenuPool();
        UIMenu dealermenu = new UIMenu("Simeon Dealer Ship", "Simeon Buys Your Cars");
        UIMenuItem sellitem = new UIMenuItem("<<Sell>>");
        UIMenuItem healthitem = new UIMenuItem("Car Health");
        UIMenuItem exititem = new UIMenuItem("~r~Exit");

        /// <summary>
        /// The title is empty, so the menu shows the banner sprite set in the constructor and only
        /// the subtitle text.
        /// </summary>
        UIMenu mecmenu = new UIMenu("", "Vehicle Services");
        UIMenuItem selectcaritem = new UIMenuItem("Set This Car To ~y~Primary");
        UIMenuItem mechanicitem = new UIMenuItem("~b~Mechanic", "Simeon ~b~Mechanic");

        /// <summary>
        /// mechanicMenuPool holds only mecmenu. servicemenu belongs to serviceMenuPool, declared
        /// further down.
        /// </summary>
        MenuPool mechanicMenuPool = new MenuPool();
        UIMenu servicemenu = new UIMenu("", "Vehicle Services");
        /// <summary>
        /// fixitem is the only service item with a price label.
        /// </summary>
        UIMenuItem fixitem = new UIMenuItem("~y~Repair Car");

        UIMenuItem lockdooritem = new UIMenuItem("~r~Lock Car");
        UIMenuItem unlockdooritem = new UIMenuItem("~g~Unlock Car");

        /// <summary>
        /// buymenu is the top buy menu. It lists the six category items and is shown by
        /// ShopAnswered.
        /// </summary>
        UIMenu buymenu = new UIMenu("", "Buy Cars");

        /// <summary>
        /// shopMenuPool holds buymenu and all six category menus.
        /// </summary>
        MenuPool shopMenuPool = new MenuPool();

        /// <summary>
        /// Each category menu has a matching item in buymenu. The pair is linked only by the
        /// buymenu select handler and this menu's OnMenuClose handler.
        /// </summary>
        UIMenu Super = new UIMenu("", "~b~Super Cars");
        UIMenuItem superitem = new UIMenuItem("Super Cars");

        UIMenu Sport = new UIMenu("", "~g~Sport Cars");
        UIMenuItem sportitem = new UIMenuItem("Sport Cars");

        UIMenu Muscle = new UIMenu("", "~g~Muscle Cars");
        UIMenuItem muscleitem = new UIMenuItem("Muscle Cars");

        UIMenu Offroad = new UIMenu("", "~r~Offroad Cars");
        UIMenuItem offroaditem = new UIMenuItem("Offroad Cars");

        UIMenu SUV = new UIMenu("", "~y~SUV Cars");
        UIMenuItem suvitem = new UIMenuItem("SUV Cars");

        UIMenu Motor = new UIMenu("", "~r~Motor Bikes");
        UIMenuItem motoritem = new UIMenuItem("Motor Bikes");

        MenuPool serviceMenuPool = new MenuPool();

        /// <summary>
        /// _canSell is true while the last tick found the player in a vehicle. It is cleared on
        /// leaving a car and during the post-sale block. While it is false, onTick skips all
        /// repricing and damage checks.
        /// </summary>
        bool _canSell = true;

        /// <summary>
        /// _pause is set only for the 70000 ms after a sale. It makes onTick return before
        /// refreshing the sell label.
        /// </summary>
        bool _pause = false;

        /// <summary>
        /// phone must be updated every tick, which onTick does first, for the three contacts to be
        /// dialed and answered.
        /// </summary>
        CustomiFruit phone = new CustomiFruit();

        /// <summary>
        /// selcar is the primary car for repair and lock. It is null until the player selects one,
        /// and it is set back to null when that car is sold.
        /// </summary>
        Vehicle selcar = null;

        /// <summary>
        /// Comparing these two fields is how onTick spots that the player is in a different car,
        /// which triggers a fresh offer. currentVehicle keeps its last value after the player
        /// leaves.
        /// </summary>
        Vehicle previousVehicle = null;
        Vehicle currentVehicle = null;

        /// <summary>
        /// lastHealth is the body health read when the current car was last priced or rechecked. A
        /// different reading on a later tick starts a recount.
        /// </summary>
        int lastHealth = 0;

        /// <summary>
        /// Pressing L shows the raw deduction total as a notification, for example -90000, with no
        /// comma.
        /// </summary>
        private void onKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.L)
            {
                UI.Notify(deductions.ToString());
            }

        }

        /// <summary>
        /// Order matters here: the phone and menus are processed first, then the offer and
        /// deductions are updated, and the sell label is refreshed last unless _pause is set. A
        /// menu action taken during this tick therefore sees the previous tick's offer.
        /// </summary>
        void onTick(object sender, EventArgs e)
        {
            phone.Update();

            // Every pool is processed on every tick, so any visible menu is drawn and reads its
            // input whichever contact opened it.
            dealerMenuPool.ProcessMenus();
            mechanicMenuPool.ProcessMenus();
            serviceMenuPool.ProcessMenus();
            shopMenuPool.ProcessMenus();
            // Repricing runs only when the previous tick left _canSell true. On the first tick
            // inside a car, the bottom of this method only turns selling on, and the new offer is
            // rolled on the tick after that.
            if (_canSell)
            {
                // Outside a car this leaves currentVehicle pointing at the last car, so leaving
                // and re-entering the same car does not roll a new offer.
                if (Game.Player.Character.IsInVehicle())
                {
                    currentVehicle = Game.Player.Character.CurrentVehicle;
                }


                // This block runs once per switch to a different car. For example, entering car A
                // rolls an offer, switching to car B rolls another, and getting back into B keeps
                // B's offer.
                if (currentVehicle != previousVehicle)
                {
                    // Price clears deductions to 0, so the checks below start from an empty total.
                    Price();

                    // Storing the health here means the recheck block below sees no change on this
                    // same tick and does not count the damage a second time.
                    lastHealth = currentVehicle.Health;

                    // The health checks add up, each against its own limit. For example, a body
                    // health of 250 meets the 900, 500 and 300 limits: -40000 - 50000 - 50000 =
                    // -140000. A health of 901 adds nothing.
                    if (Game.Player.Character.CurrentVehicle.Health <= 900)
                    {
                        deductions += -40000;
                    }

                    if (Game.Player.Character.CurrentVehicle.Health <= 500)
                    {
                        deductions += -50000;
                    }

                    if (Game.Player.Character.CurrentVehicle.Health <= 300)
                    {
                        deductions += -50000;
                    }

                    if (Game.Player.Character.CurrentVehicle.Health <= 100)
                    {
                        // Price() always sets the offer between 100000 and 399999, so the -100000 branch
                        // is the one taken here.
                        if (offer >= 100000)
                        {
                            deductions += -100000;
                        }
                        else
                        {
                            deductions += -50000;
                        }
                    }

                    // A body health of 0 or less meets every limit: -40000 - 50000 - 50000 -
                    // 100000 - 100000 gives -340000 before the engine and door checks.
                    if (Game.Player.Character.CurrentVehicle.Health <= 0)
                    {
                        deductions += -100000;
                    }

                    // Engine damage is a separate flat -10000 once engine health is 100 or lower,
                    // whatever the body health is.
                    if (Game.Player.Character.CurrentVehicle.EngineHealth <= 100)
                    {
                        deductions += -10000;
                    }

                    // Any broken front or back door, hood or trunk costs one flat -10000, however
                    // many of them are broken. With every check met, the total reaches -360000.
                    if (Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.FrontLeftDoor)
                        || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.FrontRightDoor)
                        || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.BackLeftDoor)
                        || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.BackRightDoor)
                        || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.Hood)
                        || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.Trunk))
                    {
                        deductions += -10000;
                    }

                    // The total is stored as raw text, for example -140000, and the label refresh
                    // at the end of this method shows it.
                    deductionsText = deductions.ToString();
                    // Recording the car here is what stops this block from running again until the
                    // player is in a different vehicle.
                    previousVehicle = currentVehicle;

                   
                }

                // This block runs after the switch block, so on the tick a new car is priced,
                // lastHealth already matches and nothing is recomputed.
                if (currentVehicle != null && Game.Player.Character.IsInVehicle())
                {
                    // While the player sits in the car, any change in body health since the last
                    // reading resets the total to zero and reapplies every threshold. Damage
                    // therefore never counts twice.
                    if (currentVehicle.Health != lastHealth)
                    {
                        deductions = 0;

                        // Taking the new reading before applying the limits means the next tick
                        // compares against this value, so a stable health causes no further
                        // recounts.
                        lastHealth = currentVehicle.Health;

                        if (Game.Player.Character.CurrentVehicle.Health <= 900)
                        {
                            deductions += -40000;
                        }

                        if (Game.Player.Character.CurrentVehicle.Health <= 500)
                        {
                            deductions += -50000;
                        }

                        if (Game.Player.Character.CurrentVehicle.Health <= 300)
                        {
                            deductions += -50000;
                        }

                        // These are the same five health limits as in the switch block, applied to
                        // a total that was just reset. For example, a drop from 950 to 480 gives
                        // -40000 - 50000 = -90000.
                        if (Game.Player.Character.CurrentVehicle.Health <= 100)
                        {
                            if (offer >= 100000)
                            {
                                deductions += -100000;
                            }
                            else
                            {
                                deductions += -50000;
                            }
                        }

                        if (Game.Player.Character.CurrentVehicle.Health <= 0)
                        {
                            deductions += -100000;
                        }

                        if (Game.Player.Character.CurrentVehicle.EngineHealth <= 100)
                        {
                            deductions += -10000;
                        }
                        
                        if (Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.FrontLeftDoor)
                            || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.FrontRightDoor)
                            || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.BackLeftDoor)
                            || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.BackRightDoor)
                            || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.Hood)
                            || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.Trunk))
                        {
                            deductions += -10000;
                        }

                        // The text is refreshed only when health changed. An engine or door change
                        // with unchanged body health is not picked up until the next body-health
                        // change or car switch.
                        deductionsText = deductions.ToString();
                    }
                }
            }

            // Returning here skips only the label refresh below. The phone and menus were already
            // processed above, so they keep working during the post-sale delay.
            if (_pause)
            {
                return;
            }

            // The sell item shows different text depending on whether the player is in a vehicle.
            // _canSell is updated from the same test each tick once no sale is pending.
            if (Game.Player.Character.IsInVehicle())
            {
                _canSell = true;

                sellitem.Text = "<<Sell>>";

                
                // With deductions, the label reads like "Simeon Offers 250,000$ ~r~-90000~r~$".
                // With none, only the offer part is shown.
                if (deductions != 0)
                {
                    sellitem.SetRightLabel("Simeon Offers " + offerText + "$ ~r~" + deductionsText + "~r~$");
                }
                else
                {
                    sellitem.SetRightLabel("Simeon Offers " + offerText + "$");
                }

            }

            else
            {
                // Clearing _canSell here stops the repricing block on the next ticks until the
                // player is back in a vehicle.
                _canSell = false;

                sellitem.Text = "~r~You Are Not In A Car";
                sellitem.SetRightLabel("");
            }
        }

        /// <summary>
        /// Price rolls a new offer, clears the deduction total and writes the sell item's label.
        /// Callers that need damage deductions add them after it returns, as onTick does.
        /// </summary>
        void Price()
        {
            Random rndm = new Random();

            offer = 0;
            offerText = "kos";
            deductions = 0;

            // Every offer has six digits, so inserting a comma at index 3 separates the thousands:
            // 123456 becomes "123,456".
            offer = rndm.Next(100000, 400000);
            offerText = Convert.ToString(offer).Insert(3, ",");

            if (deductions.ToString().Length == 6)
            {
                deductionsText = Convert.ToString(deductions).Insert(3, ",");
            }

            else if (deductions.ToString().Length == 7)
            {
                deductionsText = Convert.ToString(deductions).Insert(4, ",");
            }

            if (deductions != 0)
            {
                sellitem.SetRightLabel("Simeon Offers " + offerText + "$ ~r~" + deductionsText + "~r~$");
            }
            else
            {
                sellitem.SetRightLabel("Simeon Offers " + offerText + "$");
            }

        }

        /// <summary>
        /// healthrep shows three notifications for the car the player is in, one each for body,
        /// engine and doors. It uses the same limits as the deductions: body at or below 900,
        /// engine at or below 100, and any broken door, hood or trunk. Outside a vehicle it shows
        /// nothing.
        /// </summary>
        void healthrep()
        {
            if (Game.Player.Character.IsInVehicle())
            {
                // The limit is inclusive: a body health of 900 is reported as Damaged and 901 as
                // Fine, matching the first deduction step.
                if (Game.Player.Character.CurrentVehicle.Health <= 900)
                {
                    UI.Notify("Body Health:" + Game.Player.Character.CurrentVehicle.Health.ToString() + "  " + "~r~Damaged");
                }
                else
                {
                    UI.Notify("Body Health:" + Game.Player.Character.CurrentVehicle.Health.ToString() + "  " + "~g~Fine");
                }

                // An engine health of exactly 100 is reported as Damaged, the same case in which
                // onTick deducts 10000.
                if (Game.Player.Character.CurrentVehicle.EngineHealth <= 100)
                {
                    UI.Notify("Engine Health:" + Game.Player.Character.CurrentVehicle.EngineHealth.ToString() + "  " + "~r~Damaged");
                }
                else
                {
                    UI.Notify("Engine Health:" + Game.Player.Character.CurrentVehicle.EngineHealth.ToString() + "  " + "~g~Fine");
                }

                // These are the same six door checks onTick uses, so a Damaged result here means a
                // 10000 door deduction is in the total.
                if (Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.FrontLeftDoor)
                    || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.FrontRightDoor)
                    || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.BackLeftDoor)
                    || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.BackRightDoor)
                    || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.Hood)
                    || Game.Player.Character.CurrentVehicle.IsDoorBroken(VehicleDoor.Trunk))
                {
                    UI.Notify("Doors Condition: " + "~r~Damaged");
                }
                else
                {
                    UI.Notify("Doors Condition: " + "~g~Fine");
                }
            }
        }
    }
}
