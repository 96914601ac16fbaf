object Form1: TForm1
  Left = 200
  Top = 120
  Caption = 'Serwer'
  ClientHeight = 260
  ClientWidth = 320
  object Label1: TLabel
    Left = 8
    Top = 12
    Caption = 'Adres IP:'
  end
  object Label2: TLabel
    Left = 8
    Top = 44
    Caption = 'Port:'
  end
  object Edit1: TEdit
    Left = 80
    Top = 8
    Width = 121
    Height = 21
    TabOrder = 0
    Text = '127.0.0.1'
  end
  object Edit2: TEdit
    Left = 80
    Top = 40
    Width = 121
    Height = 21
    TabOrder = 1
    Text = '9000'
  end
  object Button1: TButton
    Left = 216
    Top = 8
    Width = 89
    Height = 53
    Caption = 'Start'
    TabOrder = 2
    OnClick = Button1Click
  end
  object ListBox1: TListBox
    Left = 8
    Top = 72
    Width = 297
    Height = 177
    TabOrder = 3
  end
  object IdTCPServer1: TIdTCPServer
    OnConnect = IdTCPServer1Connect
    OnDisconnect = IdTCPServer1Disconnect
  end
end
