object Form1: TForm1
  Left = 200
  Top = 120
  Caption = 'Pobieranie'
  ClientHeight = 128
  ClientWidth = 440
  OnCreate = FormCreate
  object Label1: TLabel
    Left = 8
    Top = 12
    Caption = 'Adres:'
  end
  object Label2: TLabel
    Left = 8
    Top = 40
    Caption = 'Zapisz jako:'
  end
  object Edit1: TEdit
    Left = 88
    Top = 8
    Width = 344
    Height = 21
    TabOrder = 0
    Text = 'http://localhost:8000/wersja.txt'
  end
  object Edit2: TEdit
    Left = 88
    Top = 36
    Width = 344
    Height = 21
    TabOrder = 1
    Text = 'pobrany.dat'
  end
  object Button1: TButton
    Left = 8
    Top = 66
    Width = 100
    Height = 25
    Caption = 'Pobierz'
    TabOrder = 2
    OnClick = Button1Click
  end
  object ProgressBar1: TProgressBar
    Left = 8
    Top = 100
    Width = 424
    Height = 17
  end
  object HttpClient: TIdHTTP
    OnWork = IdHTTP1Work
    OnWorkBegin = HttpClientWorkBegin
  end
end
