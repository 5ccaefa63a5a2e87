// LAN (Wi-Fi, mode 20) and Bluetooth (mode 15) play: two players are two processes of the example, in a private network
// namespace (loopback with multicast) that each test makes for itself; the test listens for the host's beacon there too.
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Xunit;
using static Shared;

public class LanTests
{
	[DllImport("libc", SetLastError = true)]
	static extern int unshare(int flags);

	// Runs the test on a thread of its own moved into a new network namespace: the processes and sockets it makes are in it.
	void InNamespace(Action test)
	{
		// An exception thrown on the worker thread is kept here and rethrown after Join through
		// ExceptionDispatchInfo. This keeps its stack trace, so a failed Assert in the body fails
		// the calling test as usual.
		Exception error = null;
		bool denied = false;
		Thread t = new Thread(() =>
		{
			// 0x40000000 is Linux CLONE_NEWNET, which moves only the calling thread into a new
			// network namespace. The test therefore runs on a thread of its own, and every process
			// started from that thread inherits the namespace. A nonzero result means the call
			// failed, for example for lack of privilege.
			if (unshare(0x40000000) != 0)
			{
				denied = true;
				return;
			}
			try
			{
				foreach (string a in new[] { "link set lo up", "link set lo multicast on", "route add 224.0.0.0/4 dev lo src 127.0.0.1" })
					Process.Start("ip", a).WaitForExit();
				test();
			}
			catch (Exception e)
			{
				error = e;
			}
		});
		t.Start();
		t.Join();
		// If the namespace cannot be made, the test fails with this message rather than being
		// skipped.
		Assert.False(denied, "a private network namespace is not permitted here (unshare -n), so LAN play was not tried");
		if (error != null)
			ExceptionDispatchInfo.Capture(error).Throw();
	}

	// From the first run to the lobby of a mode (button138 Wi-Fi, button112 Bluetooth), past the name.
	static ExampleProcess Player(string mode, string name)
	{
		// A fresh process starts on the first-run screen. These taps walk through to the lobby of
		// the given mode, and button1 confirms the typed pilot name.
		ExampleProcess p = new ExampleProcess();
		foreach (string w in new[] { "image43", "button61", "button87", "button98", mode })
			p.Send("tap " + w);
		p.Send("type textfield2 " + name);
		p.Send("tap button1");
		return p;
	}

	/// <summary>
	/// This returns a predicate rather than a value because Screen changes after every Send, so
	/// Until can re-check it. The first word picks the widget: "label17 GuestPilot" looks up
	/// label17 and matches only that exact line. A bare "label17" matches an empty label.
	/// </summary>
	static Func<bool> Shows(ExampleProcess p, string container, string line)
	{
		return () => Line(p.Screen, line.Split(' ')[0], container) == line;
	}

	static UdpClient Listen()
	{
		// This binds port 5100 on every address and joins 224.0.0.224. The socket must exist
		// before the host opens its room, because datagrams sent before it is bound are lost.
		UdpClient u = new UdpClient(new IPEndPoint(IPAddress.Any, 5100));
		u.JoinMulticastGroup(IPAddress.Parse("224.0.0.224"));
		return u;
	}

	static int Beacons(UdpClient u)
	{
		int n = 0;
		IPEndPoint from = null;
		// This drains only what is already queued, because Available does not block. A second call
		// therefore counts only beacons that arrived after the first call. Each datagram must be
		// exactly "GameServer" and come from 127.0.0.1.
		while (u.Available > 0)
		{
			Assert.Equal("GameServer", Encoding.ASCII.GetString(u.Receive(ref from)));
			Assert.Equal("127.0.0.1", from.Address.ToString());
			n++;
		}
		return n;
	}

	[Fact]
	public void Wifi_host_opens_a_room_and_beacons_until_leaving()
	{
		InNamespace(() =>
		{
			using (UdpClient u = Listen())
			using (ExampleProcess host = Player("button138", "HostPilot"))
			{
				string room = host.Send("tap button4");
				Assert.Equal("label16 HostPilot", Line(room, "label16", "container3"));
				Assert.NotNull(Line(room, "image11", "container3"));
				// The host shows its loopback address, since the namespace has no other.
				Assert.Equal("label128 IP: 127.0.0.1", Line(host.Send("seconds 3"), "label128", "container3"));
				// Two to four beacons are accepted for these three seconds, which allows for
				// timing slack between the processes.
				Assert.InRange(Beacons(u), 2, 4);
				string menu = host.Send("tap button7");
				// Leaving empties the room block (container3) and shows the menu (container6).
				Assert.Empty(Block(menu, "container3"));
				Assert.NotEmpty(Block(menu, "container6"));
				host.Send("seconds 3");
				// The earlier Beacons call has already drained the queue, so zero here means no
				// beacon was sent after leaving.
				Assert.Equal(0, Beacons(u));
				Assert.DoesNotContain("Exception", host.Log);
			}
		});
	}

	// A Wi-Fi room: the host opens it, the guest finds it by the beacon and takes seat 2.
	ExampleProcess[] Room(string mode = "button138")
	{
		// The host opens its room before the guest process starts, so the guest can find it by its
		// beacon. Until then waits for both screens to show the guest in seat 2.
		ExampleProcess host = Player(mode, "HostPilot");
		host.Send("tap button4");
		ExampleProcess guest = Player(mode, "GuestPilot");
		guest.Send("tap button5");
		Until(() => Shows(host, "container3", "label17 GuestPilot")() && Shows(guest, "container3", "label17 GuestPilot")(), host, guest);
		return new[] { host, guest };
	}

	[Fact]
	public void Wifi_guest_finds_the_host_and_joins_or_joins_by_typed_ip_kept_for_next_time()
	{
		InNamespace(() =>
		{
			// a second address besides loopback, as a Wi-Fi network gives: the room shows it, and a guest joins by it
			Process.Start("ip", "addr add 10.9.9.8/32 dev lo").WaitForExit();
			ExampleProcess[] p = Room();
			using (ExampleProcess host = p[0])
			using (ExampleProcess guest = p[1])
			{
				Assert.Equal("label128 IP: 10.9.9.8", Line(host.Send("show"), "label128", "container3"));
				string room = guest.Send("show");
				Assert.Equal("label16 HostPilot", Line(room, "label16", "container3"));
				Assert.Equal("label17 GuestPilot", Line(room, "label17", "container3"));
				Assert.Null(Line(room, "image26", "container3"));
				Assert.Equal("label17 GuestPilot", Line(host.Send("show"), "label17", "container3"));

				guest.Send("tap button7");
				// The guest leaves and walks to the join-by-IP screen (container8). On this first
				// visit textfield3 holds only "10.9.9.".
				foreach (string w in new[] { "button138", "button1", "button24" })
					guest.Send("tap " + w);
				Assert.Equal("textfield3 10.9.9.", Line(guest.Screen, "textfield3", "container8"));
				guest.Send("type textfield3 10.9.9.8");
				guest.Send("tap button13");
				Until(Shows(guest, "container3", "label17 GuestPilot"), host, guest);
				Assert.Equal("label17 GuestPilot", Line(guest.Screen, "label17", "container3"));

				guest.Send("tap button7");
				foreach (string w in new[] { "button138", "button1", "button24" })
					guest.Send("tap " + w);
				Assert.Equal("textfield3 10.9.9.8", Line(guest.Screen, "textfield3", "container8"));
			}
		});
	}

	[Fact]
	public void Leaving_frees_the_seat_and_closes_the_socket()
	{
		InNamespace(() =>
		{
			ExampleProcess[] p = Room();
			using (ExampleProcess host = p[0])
			using (ExampleProcess guest = p[1])
			{
				// When the guest leaves, the host's label17 goes blank, which the bare "label17"
				// predicate matches. One to three beacons in the next two seconds show the host is
				// offering the room again.
				Assert.NotEmpty(Block(guest.Send("tap button7"), "container6"));
				Until(Shows(host, "container3", "label17"), host, guest);
				Assert.Equal("label17", Line(host.Screen, "label17", "container3"));
				using (UdpClient u = Listen())
				{
					host.Send("seconds 2");
					Assert.InRange(Beacons(u), 1, 3);
				}
				Assert.DoesNotContain("Exception", host.Log + guest.Log);
			}
		});
	}

	[Fact]
	public void Guest_sees_the_server_down_dialog_when_the_host_leaves()
	{
		InNamespace(() =>
		{
			ExampleProcess[] p = Room();
			using (ExampleProcess host = p[0])
			using (ExampleProcess guest = p[1])
			{
				host.Send("tap button7");
				// Until is polled with the guest listed first. The guest's screen must swap the
				// room for the container7 dialog, and button12 then leads back to the menu.
				Until(() => Block(guest.Screen, "container7").Length > 0, guest, host);
				Assert.Empty(Block(guest.Screen, "container3"));
				Assert.NotEmpty(Block(guest.Screen, "container7"));
				Assert.NotEmpty(Block(guest.Send("tap button12"), "container6"));
			}
		});
	}

	[Fact]
	public void Room_chat_choices_ready_and_fight_start_the_race_on_both()
	{
		InNamespace(() =>
		{
			ExampleProcess[] p = Room();
			using (ExampleProcess host = p[0])
			using (ExampleProcess guest = p[1])
			{
				guest.Send("type textfield1 hello host");
				guest.Send("tap button8");
				host.Send("tap image38");
				guest.Send("tap image29");
				// All three conditions are awaited together because each depends on messages
				// crossing between the two processes.
				Until(() => Shows(host, "container3", "label49 hello host")() && Shows(host, "container3", "image18 rank_car1")()
					&& Shows(guest, "container3", "label82 Laps: 2")(), host, guest);
				string room = host.Screen;
				Assert.Equal("label29 GuestPilot", Line(room, "label29", "container3"));
				Assert.Equal("label49 hello host", Line(room, "label49", "container3"));
				Assert.Equal("image18 rank_car1", Line(room, "image18", "container3"));
				Assert.Equal("label82 Laps: 2", Line(guest.Screen, "label82", "container3"));

				guest.Send("tap image27");
				host.Send("tap button11");
				guest.Send("tap button11");
				Until(() => Shows(host, "container3", "label23 Ready")() && Shows(host, "container3", "label22 Ready")(), host, guest);
				room = host.Screen;
				Assert.Equal("label22 Ready", Line(room, "label22", "container3"));
				Assert.Equal("label23 Ready", Line(room, "label23", "container3"));
				// The guest's room has no button10, so only the host can start the race.
				Assert.Null(Line(guest.Send("show"), "button10", "container3"));
				host.Send("tap button10");
				// Both race screens show "1  /  2", matching the "Laps: 2" the guest saw in the
				// room. The double spaces are part of the text the example prints.
				Until(() => Shows(host, "container1", "label1 1  /  2")() && Shows(guest, "container1", "label1 1  /  2")(), host, guest);
				Assert.Equal("label1 1  /  2", Line(host.Screen, "label1", "container1"));
				Assert.Equal("label1 1  /  2", Line(guest.Screen, "label1", "container1"));
			}
		});
	}

	[Fact]
	public void Bluetooth_host_and_join_share_the_room_and_start_the_race()
	{
		InNamespace(() =>
		{
			ExampleProcess[] p = Room("button112");
			using (ExampleProcess host = p[0])
			using (ExampleProcess guest = p[1])
			{
				Assert.Equal("label16 HostPilot", Line(guest.Screen, "label16", "container3"));
				Fight(host, guest);
				Until(() => Shows(host, "container1", "label1 1  /  1")() && Shows(guest, "container1", "label1 1  /  1")(), host, guest);
				Assert.Equal("label1 1  /  1", Line(guest.Screen, "label1", "container1"));
			}
		});
	}

	// Both players get ready in the room, and the host starts the race.
	static void Fight(ExampleProcess host, ExampleProcess guest)
	{
		host.Send("tap button11");
		guest.Send("tap button11");
		// The host starts the race only once it sees label23 as Ready.
		Until(Shows(host, "container3", "label23 Ready"), host, guest);
		host.Send("tap button10");
	}

	// The race runs both players a few frames in turn, as both would at once, so each car follows the other's messages closely.
	static void Race(ExampleProcess a, ExampleProcess b, Func<bool> done)
	{
		// At most 400 rounds are run, so a condition that never holds ends the loop and the
		// caller's asserts report it. done is checked before each round, so a condition already
		// true runs no frames.
		for (int i = 0; i < 400 && !done(); i++)
		{
			a.Send("frames 1");
			b.Send("frames 1");
		}
	}

	// The guest steers off the host's line for the launch (200 km/h), so that the jets don't meet when they speed up.
	static void SteerOff(ExampleProcess host, ExampleProcess guest)
	{
		// The guest steers with "touch 50 160" from the moment it reaches 200 km/h until its speed
		// label changes, then lets go.
		Race(host, guest, Shows(guest, "container1", "label4 200 km/h"));
		guest.Send("touch 50 160");
		Race(host, guest, () => !Shows(guest, "container1", "label4 200 km/h")());
		guest.Send("untouch");
	}

	[Fact]
	public void Lan_race_shows_each_car_to_the_other_and_brings_both_results_back_to_the_room()
	{
		InNamespace(() =>
		{
			ExampleProcess[] p = Room();
			using (ExampleProcess host = p[0])
			using (ExampleProcess guest = p[1])
			{
				Fight(host, guest);
				SteerOff(host, guest);
				Race(host, guest, () => Shows(guest, "container1", "label4 300 km/h")());
				// This touch is held and never released, so the guest brakes from 300 km/h to the
				// finish.
				guest.Send("touch 350 90");
				Race(host, guest, () => Shows(host, "container1", "label2 1")());
				Assert.Equal("label2 1", Line(host.Screen, "label2", "container1"));
				Assert.Equal("label2 2", Line(guest.Screen, "label2", "container1"));
				// the guest keeps braking to the end, so the host finishes well ahead on both sides
				Func<ExampleProcess, string> list = x => Line(x.Screen, "label39", "container5") + "/" + Line(x.Screen, "label40", "container5");
				// The condition waits until label40 has text after its name on both sides. The
				// next assert then checks that both players see the same order.
				Race(host, guest, () => list(host).Contains("Pilot/label40 ") && list(guest).Contains("Pilot/label40 "));
				Assert.Equal(list(host), list(guest));
				// first is whichever pilot label39 names. The following asserts compare that
				// player's and the other's result values.
				ExampleProcess first = list(host).StartsWith("label39 HostPilot") ? host : guest, second = first == host ? guest : host;
				Assert.Equal("label45 125", Line(second.Screen, "label45", "container5"));
				Assert.Equal("label6 1", Line(first.Screen, "label6", "container2"));
				Assert.Equal("label8 125", Line(first.Screen, "label8", "container2"));
				Assert.Equal("label6 2", Line(second.Screen, "label6", "container2"));
				host.Send("tap button3");
				guest.Send("tap button3");
				// After button3, the winner ends on container19 with its own name in textfield1,
				// and the loser returns to the room with one loss counted.
				Until(() => Block(first.Screen, "container19").Length > 0 && Block(second.Screen, "container3").Length > 0, host, guest);
				Assert.Equal("textfield1 " + (first == host ? "HostPilot" : "GuestPilot"), Line(first.Screen, "textfield1", "container19"));
				Assert.Contains("Win: 0   Lose: 1", Line(second.Screen, "label77", "container3"));
			}
		});
	}

	[Fact]
	public void Lan_missile_the_guest_fires_from_behind_takes_40_off_the_host_as_both_screens_show()
	{
		InNamespace(() =>
		{
			ExampleProcess[] p = Room();
			using (ExampleProcess host = p[0])
			using (ExampleProcess guest = p[1])
			{
				Fight(host, guest);
				// the guest brakes until it is well behind, then fires a missile every 10 frames (SRAM_G homes on the jet ahead:
				// 40 a hit); the host's copy of the guest fires it at the host
				Func<int> speed = () =>
				{
					// For "label4 145 km/h" the split gives ["label4", "145", "km/h"], and w[1]
					// parses to 145. A missing label splits "" into one element, so speed is 0.
					string[] w = (Line(guest.Screen, "label4", "container1") ?? "").Split(' ');
					return w.Length > 1 ? int.Parse(w[1]) : 0;
				};
				SteerOff(host, guest);
				guest.Send("touch 350 90");
				// The guest brakes until it is below 130 km/h, which leaves it behind the host.
				Race(host, guest, () => speed() < 130);
				guest.Send("untouch");
				bool hit = false, seen = false;
				// The loop runs up to 100 rounds. Every tenth round, until a hit is seen, a touch
				// and release at 1200 230 fires one missile. hit and seen are checked before each
				// pair of frames, so the loop stops once both screens agree.
				for (int i = 0; i < 100 && !(hit && seen); i++)
				{
					if (i % 10 == 0 && !hit)
					{
						guest.Send("touch 1200 230");
						guest.Send("untouch");
					}
					hit |= Shows(host, "container1", "label64 60")();
					seen |= guest.Screen.Contains("\ngui Armor: 60");
					host.Send("frames 1");
					guest.Send("frames 1");
				}
				Assert.True(hit, "the host's armour did not drop to 60:\n" + host.Screen);
				Assert.True(seen, "the guest did not see the host's jet at 60:\n" + guest.Screen);
			}
		});
	}
}
